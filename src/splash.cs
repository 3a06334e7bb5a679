using UnityEngine;

public class splash : MonoBehaviour {

	public GameObject loadStart;
	public float LoadTime;
	private float t;
	// Update is called once per frame
	void Update ()
	{
		t+=Time.deltaTime;
		
		if(t>=LoadTime)
		{
			// Runs every frame after LoadTime, rewriting the key and activating loadStart again
			// each time.
			PlayerPrefs.SetString("Scenes","menu");
			loadStart.SetActive(true);
		}
	}
}
