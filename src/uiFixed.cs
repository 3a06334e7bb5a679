/*
 * Fades in an enemy marker, dialogue bubble or enemy HP panel, chosen by its clone name, after a
 * 0.2 s delay.
 */
using UnityEngine;

public class uiFixed : MonoBehaviour {
	

    private UISprite uiSprite;
    private UISlider uiSlider;
    private float t;
    private float d;
	// Use this for initialization
	void Start () {

        if (this.name == "enemyMark(Clone)" || this.name == "dialogue(Clone)")
        {
            uiSprite = this.GetComponent<UISprite>();
        }

        else if (this.name == "enemyHpPanel(Clone)")
        {
            uiSlider = this.GetComponent<UISlider>();
        }
	}
	
	// Update is called once per frame
	void Update () {
        t += Time.deltaTime;
        d += Time.deltaTime * 2;
        if (t >= 0.2)
        {
            if (uiSprite != null)
            {
                // d runs at twice real time, so alpha is 0.2 at 0.2 s and reaches 1 at 0.6 s; Lerp
                // clamps any larger value to 1.
                uiSprite.alpha = Mathf.Lerp(0, 1, d -0.2f);
            }
            else
            {
                uiSlider.alpha = Mathf.Lerp(0, 1, d -0.2f);
            }
        }
	}
}
