/*
 * At scene start, shows each of eight objects whose hideItem0N preference is 1 and leaves the rest
 * unchanged. If any of the eight is shown, the block object is hidden. Missing preferences read as
 * 0.
 */
using UnityEngine;

public class hideItemKey : MonoBehaviour {
	
	public GameObject h1;
	public GameObject h2;
	public GameObject h3;
	public GameObject h4;
	public GameObject h5;
	public GameObject h6;
	public GameObject h7;
	public GameObject h8;
	public GameObject block;
	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.GetInt("hideItem01") == 1)
		{
			h1.SetActive(true);
		}
		if(PlayerPrefs.GetInt("hideItem02") == 1)
		{
			h2.SetActive(true);
		}
		if(PlayerPrefs.GetInt("hideItem03") == 1)
		{
			h3.SetActive(true);
		}
		if(PlayerPrefs.GetInt("hideItem04") == 1)
		{
			h4.SetActive(true);
		}
		if(PlayerPrefs.GetInt("hideItem05") == 1)
		{
			h5.SetActive(true);
		}
		if(PlayerPrefs.GetInt("hideItem06") == 1)
		{
			h6.SetActive(true);
		}
		if(PlayerPrefs.GetInt("hideItem07") == 1)
		{
			h7.SetActive(true);
		}
		if(PlayerPrefs.GetInt("hideItem08") == 1)
		{
			h8.SetActive(true);
		}
		// The same eight keys are read again here; for example, hideItem05 being 1 on its own is
		// enough to disable block.
		if(PlayerPrefs.GetInt("hideItem01") == 1 || PlayerPrefs.GetInt("hideItem02") == 1 || PlayerPrefs.GetInt("hideItem03") == 1 || PlayerPrefs.GetInt("hideItem04") == 1 || PlayerPrefs.GetInt("hideItem05") == 1 || PlayerPrefs.GetInt("hideItem06") == 1 || PlayerPrefs.GetInt("hideItem07") == 1 || PlayerPrefs.GetInt("hideItem08") == 1)
		{
			block.SetActive(false);
		}
	}
}
