using UnityEngine;

/// <summary>
/// Flashes the skill button while points are unspent, until the button is clicked.
/// </summary>
public class skillRemind : MonoBehaviour
{
public UISprite skillButton;
private Color remindColor;
private bool clicked,countingDown;
private float t;

	void Update ()
	{
	                // t rises to 0.5 s and falls back to 0. Since Lerp uses t directly, green and
	                // blue only drop to 0.5 before rising again.
	                if(!countingDown){
	                    t += Time.deltaTime;
	                }
	                if(countingDown)
	                {
	                    t -= Time.deltaTime;
	                }

	                if(t >= 0.5f)
	                {
	                    countingDown = true;
	                }
	                if(t <= 0.0f)
	                {
	                    countingDown = false;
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
