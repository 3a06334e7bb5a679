using UnityEngine;

public class active_toggle : MonoBehaviour 
{
	public GameObject ActiveTarget1;
	public GameObject ActiveTarget2;

	/// <summary>
	/// Each assigned target flips its own active state independently, and unassigned targets are
	/// skipped.
	/// </summary>
	void OnClick()
	{
		if(ActiveTarget1!=null)
		{
			//如果本來是active true
			if(ActiveTarget1.activeSelf==true)
			{
				ActiveTarget1.SetActive(false);
			}//就反成false
			//如果本來是active false
			else
			{
				ActiveTarget1.SetActive(true);
			}//就申成true
		}
		
		if(ActiveTarget2!=null)
		{
			//如果本來是active true
			if(ActiveTarget2.activeSelf==true)
			{
				ActiveTarget2.SetActive(false);
			}//就反成false
			//如果本來是active false
			else
			{
				ActiveTarget2.SetActive(true);
			}//就申成true
		}
	}
}
