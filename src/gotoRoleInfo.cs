/*
 * Once clicked, waits time seconds, then frees memory, stores roleInfo under the Scenes key and
 * loads the Loading scene.
 */
using UnityEngine;

public class gotoRoleInfo : MonoBehaviour
{
	public float time = 1f;
	private float time_;
	private bool start;

	void OnClick ()
	{
		start = true;
	}

	void Update ()
	{
		if(start){
			time_+=Time.deltaTime;
			if(time_ >= time){
				System.GC.Collect();
				Resources.UnloadUnusedAssets();
				PlayerPrefs.SetString("Scenes", "roleInfo");
				Application.LoadLevel("Loading");
			}
		}
	}
}
