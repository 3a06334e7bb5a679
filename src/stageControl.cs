/*
 * Runs the mission select map. Start clears the last mission's stored results and scrolls the map
 * to the furthest unlocked stage. Update then enables or greys out each mission button every
 * frame, based on the stage keys and the stored mp value. The cheat flag turns all of them on.
 */
using UnityEngine;

public class stageControl : MonoBehaviour {

	public Transform gameMap;
	public UISprite mission0;public BoxCollider2D m0;
	public UISprite mission1;public BoxCollider2D m1;
	public UISprite mission2;public BoxCollider2D m2;
	public UISprite mission3;public BoxCollider2D m3;
	public UISprite missionAR;public BoxCollider2D mAR;
	public UISprite missionNet;public BoxCollider2D mNet;

	public	bool cheat;
	// Use this for initialization
	void Start () {
		// These stored results of the last mission are removed each time this scene starts.
		PlayerPrefs.DeleteKey("WinOrLose");
		PlayerPrefs.DeleteKey("hitRate");
		PlayerPrefs.DeleteKey("hitRate_son");
		PlayerPrefs.DeleteKey("dodgeRate");
		PlayerPrefs.DeleteKey("dodgeRate_son");
		PlayerPrefs.DeleteKey("gethpBall");
		PlayerPrefs.DeleteKey("getspBall");
		PlayerPrefs.DeleteKey("missionTime");

		// Later checks override earlier ones, so the highest stage key set wins. For example,
		// stage3Key gives -230 even when the stage 1 and 2 keys are also set.
		gameMap.localPosition=new Vector3(90,0,0);

		if (PlayerPrefs.GetInt("stage1Key")==1)
			gameMap.localPosition=new Vector3(190,0,0);
		if (PlayerPrefs.GetInt("stage2Key")==1)
			gameMap.localPosition=new Vector3(-110,0,0);
		if (PlayerPrefs.GetInt("stage3Key")==1)
			gameMap.localPosition=new Vector3(-230,0,0);

	}
	
	// Update is called once per frame
	void Update () {
	
		// Each mission needs the previous stage key and a minimum mp: 15 for mission 0, then 20,
		// 25 and 30 for missions 1 to 3. The AR mission shares mission 3's rule, and the
		// networking mission needs only stage1Key.
		if(PlayerPrefs.GetInt("mp")>=15)
		{
			mission0.color=Color.white;
			m0.enabled=true;
		}
		else
		{
			mission0.color=Color.gray;
			m0.enabled=false;
		}
		if(PlayerPrefs.GetInt("stage1Key")==1 && PlayerPrefs.GetInt("mp")>=20)
		{			
			mission1.color=Color.white;
			m1.enabled=true;
		}
		else
		{
			mission1.color=Color.gray;
			m1.enabled=false;
		}
		if(PlayerPrefs.GetInt("stage1Key")==1)
		{			
			missionNet.color=Color.white;
			mNet.enabled=true;
		}
		else
		{
			missionNet.color=Color.gray;
			mNet.enabled=false;
		}
		if(PlayerPrefs.GetInt("stage2Key")==1 && PlayerPrefs.GetInt("mp")>=25)
		{
			mission2.color=Color.white;
			m2.enabled=true;
		}
		else
		{
			mission2.color=Color.gray;
			m2.enabled=false;
		}
		if(PlayerPrefs.GetInt("stage3Key")==1 && PlayerPrefs.GetInt("mp")>=30)
		{
			mission3.color=Color.white;
			m3.enabled=true;
			missionAR.color=Color.white;
			mAR.enabled=true;
		}
		else
		{
			mission3.color=Color.gray;
			m3.enabled=false;
			missionAR.color=Color.gray;
			mAR.enabled=false;
		}




		// Cheat runs after all the checks above, so it overrides them within the same frame.
		if(cheat)
		{
			mission0.color=Color.white;
			m0.enabled=true;
			mission1.color=Color.white;
			m1.enabled=true;
			mission2.color=Color.white;
			m2.enabled=true;
			mission3.color=Color.white;
			m3.enabled=true;
			missionAR.color=Color.white;
			mAR.enabled=true;
			missionNet.color=Color.white;
			mNet.enabled=true;
		}

	}


}
