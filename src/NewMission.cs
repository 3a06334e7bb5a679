/*
 * Removes this object at scene start when its PlayerPrefs flag is 1, or when certain mission names
 * are paired with a stage key that is 0 or absent.
 */
using UnityEngine;

public class NewMission : MonoBehaviour
{
    public string playerPrefsName;
    
    void Start()
    {
        if (PlayerPrefs.GetInt(playerPrefsName) == 1)
        {
            Destroy(gameObject);
        }
        
		// Destroy takes effect later in the frame, so these checks still run even after the object
		// was marked for destruction above.
		if (playerPrefsName == "mission1IsOld" || playerPrefsName == "missionNetIsOld")
		{
		    if (PlayerPrefs.GetInt("stage1Key") == 0)
		    {
                Destroy(gameObject);
		    }
		}
		else if (playerPrefsName == "mission2IsOld")
		{
		    if (PlayerPrefs.GetInt("stage2Key") == 0)
		    {
                Destroy(gameObject);
		    }
		}
		else if (playerPrefsName == "mission3IsOld" || playerPrefsName == "missionARIsOld")
		{
		    if (PlayerPrefs.GetInt("stage3Key") == 0)
		    {
                Destroy(gameObject);
		    }
		}
    }
}
