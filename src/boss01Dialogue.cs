/*
 * Spawns a dialogue prefab from Resources that shows textString. Each frame it keeps the prefab
 * Hight units above this object with the camera's rotation, and it removes this component after
 * about 2.9 s.
 */
using UnityEngine;

public class boss01Dialogue : MonoBehaviour {

	private GameObject dialogue;
	private GameObject _dialogue;
	private UILabel _dialogueLabel;

	float t;

	public string textString="敗也敗也......";

	public float Hight=3;

	void Start () {
		
		dialogue = Resources.Load("enemy/dialogue")as GameObject;

		_dialogue = Instantiate(dialogue,transform.position,transform.rotation)as GameObject;

		_dialogueLabel = _dialogue.GetComponentInChildren<UILabel>();

		_dialogueLabel.text = textString; 
	}
	
	// Update is called once per frame
	void Update ()
	{
		_dialogue.transform.position = new Vector3(transform.position.x,transform.position.y+Hight,transform.position.z);
		_dialogue.transform.rotation = Camera.main.transform.rotation;

		t += Time.deltaTime;

		if(t > 2.9f){
			// Only this component is destroyed here; the spawned dialogue object stays and stops
			// following.
			Destroy(gameObject.GetComponent<boss01Dialogue>());
		}
	}




	
}
