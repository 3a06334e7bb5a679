/*
 * Start resets static flags that the click and collision scripts set. Each frame, callEnemy 1
 * spawns one enemy and moves to 2, and 3 shows the skill hint sprite. Once skillTask reaches 3
 * while callEnemy is 0, overTeach becomes 1.
 */
using UnityEngine;

public class callenemy : MonoBehaviour {

	public static int skillTask,callEnemy,skillTaskTri,overTeach;
	UISprite teach3;
	public	GameObject enemy;

	// Use this for initialization
	void Start () {
		skillTask=0;
		callEnemy=0;
		skillTaskTri=0;
		overTeach=0;
		if(teach3==null)
		{
			teach3 = GameObject.Find ("/UI Root/TeachUI(Clone)/teach3_skill").GetComponent<UISprite>();
			teach3.gameObject.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {

		if(callEnemy==1)
		{
			Instantiate(enemy,new Vector3(1.5f,3,-10),Quaternion.identity);
			callEnemy=2;
		}
		else if( callEnemy==3)
		{
			teach3.gameObject.SetActive(true);
		}

		if(overTeach==0 && skillTask>=3 && callEnemy==0)
		{
			callEnemy=0;
			skillTask=3;
			skillTaskTri=0;
			overTeach=1;
		}
	}
}
