/*
 * Mission result screen that reveals its stats on a FixedUpdate tick counter. Starting at tick
 * td*2+td2 and every td ticks after that, it shows the next line with a sound and a star: result,
 * hit rate, dodge rate, hp balls, sp balls and time, all read from PlayerPrefs. At the last step
 * it shows a grade, adds exp and enables the confirm button.
 */
using UnityEngine;

public class clearing : MonoBehaviour
{
	public BoxCollider2D defineCollider;
	public UISprite defineSprite;
	
	public UILabel kill;
	public UILabel hit;
	public UILabel dodge;
	public UILabel hpBall;
	public UILabel spBall;
	public UILabel time;
	
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public GameObject star4;
	public GameObject star5;
	public GameObject star6;
	
	public GameObject Evaluation_S;
	public GameObject Evaluation_A;
	public GameObject Evaluation_B;
	public GameObject Evaluation_C;
	public GameObject Evaluation_F;
	
	int t;
	
	/// <summary>
	/// With the defaults of 25 and 50, the steps land on ticks 100, 125, 150 up to 250, which is 2
	/// s to 5 s at Unity's default fixed step of 0.02 s.
	/// </summary>
	public int td = 25;
	public int td2 = 50;
	
	void FixedUpdate()
	{
		t++;
		
		if(t == td * 2 + td2)
		{
			musicControl.mCall = 11;	
			
			kill.gameObject.SetActive(true);
				
			if(PlayerPrefs.GetInt("WinOrLose") == 1)
			{
				kill.text = "達成";
			}
			else
			{
				kill.text = "失敗";
			}
			
			star1.SetActive(true);
		}
		else if(t == td * 3 + td2)
		{
			musicControl.mCall = 11;
			
			hit.gameObject.SetActive(true);
			if(PlayerPrefs.GetFloat("hitRate") != 0 && PlayerPrefs.GetFloat("hitRate") != 0)
			{
				// This is hitRate_son over hitRate times 100, rounded; for example, 30 and 40 give
				// 75%.
				hit.text = Mathf.Round(PlayerPrefs.GetFloat("hitRate_son")/PlayerPrefs.GetFloat("hitRate")*100) + "%";
			}
			else
			{
				hit.text = "0%";
			}
			star2.SetActive(true);
		}
		else if(t == td * 4 + td2)
		{
			musicControl.mCall = 11;
			
			dodge.gameObject.SetActive(true);
			if(PlayerPrefs.GetFloat("dodgeRate") != 0 && PlayerPrefs.GetFloat("dodgeRate") != 0)
			{
				// This is 100 minus the rounded ratio of dodgeRate_son to dodgeRate; for example,
				// 10 and 40 give 75%.
				dodge.text = 100 - Mathf.Round(PlayerPrefs.GetFloat("dodgeRate_son")/PlayerPrefs.GetFloat("dodgeRate")*100) + "%";
			}
			else
			{
				dodge.text = "0%";
			}
			star3.SetActive(true);
		}
		else if(t == td * 5 + td2)
		{
			musicControl.mCall = 11;
			
			hpBall.gameObject.SetActive(true);
			hpBall.text = ""+PlayerPrefs.GetInt("gethpBall");
			
			star4.SetActive(true);
		}
		else if(t == td * 6 + td2)
		{
			musicControl.mCall = 11;
			
			spBall.gameObject.SetActive(true);
			spBall.text = ""+PlayerPrefs.GetInt("getspBall");
			
			star5.SetActive(true);
		}
		else if(t == td * 7 + td2)
		{
			musicControl.mCall = 11;
			
			time.gameObject.SetActive(true);
			// missionTime is in seconds and is split into minutes and seconds, so 135 shows as
			// 2分15秒.
			time.text = (PlayerPrefs.GetInt("missionTime")/60) + "分" + (PlayerPrefs.GetInt("missionTime")%60) + "秒";
			
			star6.SetActive(true);
		}
		else if(t == td * 8 + td2)
		{
			musicControl.mCall = 29;
			
			// A loss always gets F and no exp, whatever the rates.
			if(PlayerPrefs.GetInt("WinOrLose") == 0)
			{
				Evaluation_F.SetActive(true);
			}
			else
			{
				// Score is hit% plus dodge% as shown above (0% where nothing was counted), range 0 to
				// 200. Bands: 140+ S, 100-139 A, 60-99 B, below 60 C; exp gains 10, 7, 4 or 1 unless
				// this was a tutorial run.
				float score = (PlayerPrefs.GetFloat("hitRate") != 0 ? Mathf.Round(PlayerPrefs.GetFloat("hitRate_son")/PlayerPrefs.GetFloat("hitRate")*100) : 0) + (PlayerPrefs.GetFloat("dodgeRate") != 0 ? (100 - Mathf.Round(PlayerPrefs.GetFloat("dodgeRate_son")/PlayerPrefs.GetFloat("dodgeRate")*100)) : 0);
				if(score >= 140)
				{
					Evaluation_S.SetActive(true);
					
					if(PlayerPrefs.GetInt("isTeach") == 0)
					{
						PlayerPrefs.SetInt("p1_exp",PlayerPrefs.GetInt("p1_exp") + 10);
					}
					
					// isTeach is cleared after any grade, so a later run earns exp.
					PlayerPrefs.SetInt("isTeach",0);
				}
				if(score < 140 && score >= 100)
				{
					Evaluation_A.SetActive(true);
					
					if(PlayerPrefs.GetInt("isTeach") == 0)
					{
						PlayerPrefs.SetInt("p1_exp",PlayerPrefs.GetInt("p1_exp") + 7);
					}
					
					PlayerPrefs.SetInt("isTeach",0);
				}
				if(score < 100 && score >= 60)
				{
					Evaluation_B.SetActive(true);
					
					if(PlayerPrefs.GetInt("isTeach") == 0)
					{
						PlayerPrefs.SetInt("p1_exp",PlayerPrefs.GetInt("p1_exp") + 4);
					}
					
					PlayerPrefs.SetInt("isTeach",0);
				}
				if(score < 60)
				{
					Evaluation_C.SetActive(true);	
					
					if(PlayerPrefs.GetInt("isTeach") == 0)
					{
						PlayerPrefs.SetInt("p1_exp",PlayerPrefs.GetInt("p1_exp") + 1);
					}
					
					PlayerPrefs.SetInt("isTeach",0);
				}
			}
			
			defineCollider.enabled = true;
			defineSprite.color = Color.white;
			
			// Pushing t past the last step means no branch matches again, so grading and exp
			// happen only once.
			t = td*8 + td2 + 1;
		}
	}
}
