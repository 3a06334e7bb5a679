/*
 * Shows the static Combo counter, which other code increments. A timer runs while Combo is above
 * zero, and any change restarts it and plays the digit tween. Five seconds with no change resets
 * Combo to zero. The sprite and number are hidden at zero, and the sprite turns red above 15.
 */
using UnityEngine;

public class combo : MonoBehaviour {

	public static int Combo;
	int comboTemp;
	float t;
	public UISprite comboSprite;
	public UILabel Digital;
	public   UIPlayTween digitalTween;	

	
	
	// Use this for initialization
	void Start () {
		Combo=0;

	}
	
	// Update is called once per frame
	void Update () {
	
		if(Combo>0)
		{
			t += Time.deltaTime;
		}
		else
		{
			t=0;
		}

		if(t<0.1f)
		{
			comboTemp=Combo;
		}
		if(t>=5f)
		{
			if(Combo==comboTemp)
			{
				Combo=0;			
			}
			t=0;
		}

		if(Combo!=comboTemp)
		{
			t=0;
			digitalTween.Play(true);
		}



		if(Combo==0)
		{
			comboSprite.gameObject.SetActive(false);
			Digital.gameObject.SetActive(false);
		}
		else
		{
			comboSprite.gameObject.SetActive(true);
			Digital.gameObject.SetActive(true);
			Digital.text=string.Empty+(Combo);
		}
		if(Combo>15)
		{
			comboSprite.color=Color.red;
		}
		else
		{
			comboSprite.color=Color.white;
		}
	}


}
