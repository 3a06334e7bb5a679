/*
 * Hides the attack hint sprite at start and shows it again when a Player-tagged object collides
 * with this object.
 */
using UnityEngine;

public class openTeach2 : MonoBehaviour {

	UISprite teach2;
	
	// Use this for initialization
	void Start () {
		if(teach2==null)
		{
			teach2 = GameObject.Find ("/UI Root/TeachUI(Clone)/teach2_attack").GetComponent<UISprite>();
			teach2.gameObject.SetActive(false);
		}
	}
	
	
	void OnCollisionEnter (Collision obj) {

		if (obj.gameObject.tag == "Player") { 
			teach2.gameObject.SetActive(true);

		}
		
	} 
}
