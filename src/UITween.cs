/*
 * Reveals the home UI on a timer: t counts seconds, the bars show at t1, the buttons at t2, the
 * NPC at 5 s and the dialog at 5.5 s, and then the block and this component are destroyed.
 */
using UnityEngine;

public class UITween : MonoBehaviour
{
	public GameObject uiTop, uiBottom, uiButton1, uiButton2, uiButton3, uiButton4, buttonBlock, storyDialog;
	public GameObject storyNPC;
	private float t;
	public float t1,t2;
	
	void Start ()
	{
		if(PlayerPrefs.GetInt("storyDialogPartClose") == 1)
		{
			Destroy(buttonBlock);
			Destroy(storyDialog);
			Destroy(storyNPC);
		}
	}

	void Update ()
	{
		t += Time.deltaTime;
		if(t>=t1){
			uiTop.SetActive(true);
			uiBottom.SetActive(true);
		}
		if(t>=t2){
			uiButton1.SetActive(true);
			uiButton2.SetActive(true);
			uiButton3.SetActive(true);
			uiButton4.SetActive(true);
		}			
		// The null checks matter because Start may already have destroyed these objects.
		if(t>=5 && storyNPC!=null){
			storyNPC.SetActive(true);
		}
		if(t>=5.5f){	
			if(storyDialog!=null){	
				storyDialog.SetActive(true);
			}
			Destroy(buttonBlock);
			Destroy(this.GetComponent<UITween>());
		}
	}
}
