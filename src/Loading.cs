/*
 * Starts loading, asynchronously, the scene named by the "Scenes" preference as soon as this
 * object wakes.
 */
using UnityEngine;
using System.Collections;
  
public class Loading : MonoBehaviour {
  
	AsyncOperation async;
	void Awake()
	{
		StartCoroutine(LoadScence());
	}
  
	IEnumerator LoadScence()
	{
		async = Application.LoadLevelAsync(PlayerPrefs.GetString("Scenes"));
		yield return async;
	}
}
