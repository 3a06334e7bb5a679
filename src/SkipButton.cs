/*
 * Keeps the skip box only when bossIsPlayed was saved as 1; clicking it sets isSkip on the talk
 * and removes the box.
 */
using UnityEngine;

public class SkipButton : MonoBehaviour {

	public GameObject skipBox;

	public FinalBossTalk finalBossTalk;
	
	void Start ()
	{
		if (PlayerPrefs.GetInt("bossIsPlayed") != 1) {

			Destroy(skipBox.gameObject);
		}
	}

	void OnClick(){
	
		finalBossTalk.isSkip = true;

		Destroy(skipBox.gameObject);

	}

}
