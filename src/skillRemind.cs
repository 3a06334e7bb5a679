using UnityEngine;

/// <summary>
/// Flashes the skill button while points are unspent, until the button is clicked.
/// </summary>
public class skillRemind : MonoBehaviour
{
public UISprite skillButton;
private Color remindColor;
private bool clicked,a;
private float t;

	void Update ()
	{
	                // t moves between 0 and 0.5 s with a. Since Lerp uses t directly, green and
	                // blue only drop to 0.5 before rising again.
	                if(!a){
	                    t += Time.deltaTime;
	                }
	                if(a)
	                {
	                    t -= Time.deltaTime;
	                }

	                if(t >= 0.5f)
	                {
	                    a = true;
	                }
	                if(t <= 0.0f)
	                {
	                    a = false;
	                }

		// After a click the flashing stops, and the last tint is left in place.
		if(PlayerPrefs.GetInt("p1_s_point")>0 && clicked==false){
			remindColor.a = 1;
                                remindColor.r = 1;
			remindColor.g = Mathf.Lerp(1.0f, 0.0f, t);
			remindColor.b = Mathf.Lerp(1.0f, 0.0f, t);
			skillButton.color = remindColor;
		}

	}
	
	void OnClick ()
	{
		clicked = true;
	}

}
