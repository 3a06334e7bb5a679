/*
 * One second after start, activates the easy object and removes this component.
 */
using UnityEngine;

public class easytouchStart : MonoBehaviour {

	public GameObject easy;
	float t;

	
	void Update () {
		t += Time.deltaTime;
		if(t>=1f)
		{
			easy.SetActive(true);
			Destroy(gameObject.GetComponent<easytouchStart>());

		}

	}
}
