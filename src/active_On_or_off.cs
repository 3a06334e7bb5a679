/*
 * After a click, or from the start when noClick is set, counts up to timeToGo seconds, then
 * switches up to three targets on and up to three off and rearms.
 */
using UnityEngine;

public class active_On_or_off : MonoBehaviour 
{
	public bool noClick=false;
	/// <summary>
	/// Negative means idle; OnClick's 0.01 makes it positive so Update starts counting.
	/// </summary>
	float t=-0.01f;
	public float timeToGo=0;
	
	public GameObject ActiveTrueTarget=null; 
	public GameObject ActiveTrueTarget2=null; 
	public GameObject ActiveTrueTarget3=null; 
	
	public GameObject ActiveFalseTarget=null; 
	public GameObject ActiveFalseTarget2=null; 
	public GameObject ActiveFalseTarget3=null; 
	
	void OnClick()
	{
		t=0.01f;
	}
	void TurnON () {
		if(ActiveTrueTarget!=null)
		ActiveTrueTarget.SetActive(true);
		if(ActiveTrueTarget2!=null)
		ActiveTrueTarget2.SetActive(true);
		if(ActiveTrueTarget3!=null)
		ActiveTrueTarget3.SetActive(true);
		
		if(ActiveFalseTarget!=null)
		ActiveFalseTarget.SetActive(false);
		if(ActiveFalseTarget2!=null)
		ActiveFalseTarget2.SetActive(false);
		if(ActiveFalseTarget3!=null)
		ActiveFalseTarget3.SetActive(false);
		
	}

	// Update is called once per frame
	void Update (){
		if(noClick==true)
		{
			t+=Time.deltaTime;
		}
		else if(t>0)
		{
			t+=Time.deltaTime;
		}
		
		// With the default timeToGo of 0, a click fires on the next frame.
		if(t>=timeToGo)
		{
			TurnON();
			noClick=false;
			t=-0.01f;
		} 
	}
}
