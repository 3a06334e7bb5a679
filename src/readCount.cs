/*
 * Once the watched sprite is fully opaque, this object is renamed count, which starts the
 * countdown of t. The label shows whole seconds, truncated. At 1 or less, it shows okButton and
 * destroys itself.
 */
using UnityEngine;

public class readCount : MonoBehaviour
{
    public UISprite sprite;
	UILabel label;
	public	GameObject okButton;

	public	float t=3;
	void Start()
	{
		label = GetComponent<UILabel>();
	}
	void Update()
	{
		if(sprite!=null)
		{
			if(sprite.alpha==1f)
			{
				name="count";
			}
		}
		if(name=="count")
		{
			t-=Time.deltaTime;
		}
		label.text=string.Empty+(int)t;
		if(t<=1)
		{
			okButton.SetActive(true);
			Destroy(gameObject);
		}
	}
}
