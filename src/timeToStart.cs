/*
 * After countdown seconds it runs once, turning on whichever of Ture1 to Ture3 are assigned and
 * turning off whichever of False1 to False3 are assigned; empty slots are skipped.
 */
using UnityEngine;

public class timeToStart : MonoBehaviour
{
	public float countdown;
	
	float t;
	
	bool isEnd;
	
	public GameObject Ture1;
	public GameObject Ture2;
	public GameObject Ture3;
	
	public GameObject False1;
	public GameObject False2;
	public GameObject False3;
	
	// Update is called once per frame
	void Update()
	{
		if (!isEnd)
		{
			t += Time.deltaTime;
		}
		
		if (t >= countdown)
		{
			isEnd = true;
			// Once isEnd is set, t stays at 0, so this block does not run again unless countdown
			// is 0 or less.
			t = 0;
			
			if(Ture1 != null)
			{
				Ture1.SetActive(true);
			}
			
			if(Ture2 != null)
			{
				Ture2.SetActive(true);
			}
			
			if(Ture3 != null)
			{
				Ture3.SetActive(true);
			}

			if(False1 != null)
			{
				False1.SetActive(false);
			}
			
			if(False2 != null)
			{
				False2.SetActive(false);
			}
			
			if(False3 != null)
			{
				False3.SetActive(false);
			}
		}
	}
}
