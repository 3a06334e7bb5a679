/*
 * Tracks the static treeComboValue with a one-second reset window. A change restarts the timer and
 * plays the tween, the sprite turns red above 9, and a value of 99 or more wraps to 0. Every ten
 * frames in which the value differs from its captured copy add one to the stored mp.
 */
using UnityEngine;

public class treeCombo : MonoBehaviour {

	public static int treeComboValue;
	int comboTemp;
	float t;
	public UISprite comboSprite;
	public UILabel Digital;
	public   UIPlayTween digitalTween;	
	int mpCount;


	// Use this for initialization
	void Start () {
		treeComboValue=0;

	}
	
	// Update is called once per frame
	void Update () {

		if(treeComboValue>0)
		{
			t += Time.deltaTime;
		}
		else
		{
			t=0;
		}
		
		if(t<0.1f)
		{
			comboTemp=treeComboValue;
		}
		// A timeout also clears mpCount, so partial progress toward the next mp point is lost.
		if(t>=1f)
		{
			if(treeComboValue==comboTemp)
			{
				treeComboValue=0;	
				mpCount=0;		
			}
			t=0;
		}
		
		if(treeComboValue!=comboTemp)
		{
			t=0;
			digitalTween.Play(true);
		}
		
		Digital.text=string.Empty+(treeComboValue);
		
		if(treeComboValue>9)
		{
			comboSprite.color=Color.red;
		}
		else
		{
			comboSprite.color=Color.white;
		}
		if(treeComboValue>=99)
		{
			treeComboValue=0;
		}

		if(treeComboValue!=comboTemp)
		{
			mpCount++;
		}
		if(mpCount==10)
		{
			PlayerPrefs.SetInt("mp",(PlayerPrefs.GetInt("mp")+1));
			mpCount=0;
		}	

	}
}
