/*
 * Builds the mission scene's player and UI at startup. Awake loads prefabs from Resources and
 * instantiates the player, its button and the UI root. It also adds a TeachUI only in mission_0 or
 * a boss01UI only in mission_3, and parents those UI pieces under the UI root instance. Start then
 * positions them.
 */
using UnityEngine;

public class callBase : MonoBehaviour {

	GameObject p1,p1Button,p1Button_,UIRoot,UIRoot_,TeachUI,TeachUI_,boss01UI,boss01UI_;

	void Awake(){
		p1=Resources.Load("mission/p1") as GameObject;
		p1Button=Resources.Load("mission/p1Button") as GameObject;
		UIRoot=Resources.Load("mission/UI Root") as GameObject;
		if(Application.loadedLevelName=="mission_0")TeachUI=Resources.Load("mission/TeachUI") as GameObject;
		if(Application.loadedLevelName=="mission_3")boss01UI=Resources.Load("mission/boss01UI") as GameObject;
	
		p1Button_ = Instantiate(p1Button,new Vector2(0,0),Quaternion.identity) as GameObject;
		Instantiate(p1,new Vector2(0,0),Quaternion.identity);
	
		UIRoot_ = Instantiate(UIRoot,new Vector2(0,0),Quaternion.identity)as GameObject;
		if(Application.loadedLevelName=="mission_0")TeachUI_ = Instantiate(TeachUI,new Vector2(0,0),Quaternion.identity)as GameObject;
		if(Application.loadedLevelName=="mission_3")boss01UI_ = Instantiate(boss01UI,new Vector2(0,0),Quaternion.identity)as GameObject;
		p1Button_.transform.parent = UIRoot_.transform;
		if(Application.loadedLevelName=="mission_0")TeachUI_.transform.parent = UIRoot_.transform;
		if(Application.loadedLevelName=="mission_3")boss01UI_.transform.parent = UIRoot_.transform;
	}
	/// <summary>
	/// Start runs after every Awake, so the instances exist here. These scene-name checks must
	/// match the ones in Awake, or TeachUI_ and boss01UI_ are still null.
	/// </summary>
	void Start () {
		if(Application.loadedLevelName=="mission_0")
			TeachUI_.transform.position = new Vector2(100,100);
		if(Application.loadedLevelName=="mission_3")
			boss01UI_.transform.position = new Vector2(100,100);
		p1Button_.transform.position = new Vector2(100,100);
		UIRoot_.transform.position = new Vector2(100,100);


	}
	

}
