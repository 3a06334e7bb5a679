/*
 * After countdown seconds it tells musicControl to play sound effect SoundEffectNum and stops
 * counting.
 */
using UnityEngine;

public class EndSE : MonoBehaviour
{
	bool isEND;
	
	float t;
	
	public float countdown;
	
	public int SoundEffectNum;
	
	// Update is called once per frame
	void Update()
	{
		if (!isEND)
		{
			t += Time.deltaTime;
		}
		
		if (t >= countdown)
		{
			isEND = true;
			t = 0;
			musicControl.mCall = SoundEffectNum;
		}
	}
}
