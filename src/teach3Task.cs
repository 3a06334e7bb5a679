using UnityEngine;

public class teach3Task : MonoBehaviour {

	// Use this for initialization
	UILabel teach3_task;
	void Start () {
		teach3_task = gameObject.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Progress label for three skill uses. It switches to the finished text at 3 or more.
		teach3_task.text = "★ 使用技能 ("+callenemy.skillTask+"/3)";
		if(callenemy.skillTask>=3) {
			teach3_task.text = "★ 使用技能 (完成)";
		}
	}
}
