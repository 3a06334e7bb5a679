/*
 * Kept only in mission_3; once isEnble is set, activates bossTalk every frame.
 */
using UnityEngine;

public class TalkSensor : MonoBehaviour {

	public GameObject bossTalk;

	public bool isEnble;

	void Start () {
		
		if (Application.loadedLevelName != "mission_3") {
			Destroy(gameObject);
		}

	}

	void Update () {

		if (isEnble == true) {

			bossTalk.SetActive(true);

		}

	}
}
