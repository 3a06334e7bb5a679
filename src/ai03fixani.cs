/*
 * Drives an a103 model's animation from a103fixAni: 1 plays walk, 2 plays attack, and 3 plays the
 * attack wind-up at a quarter of the Inspector speed.
 */
using UnityEngine;

public class ai03fixani : MonoBehaviour {
	
	public int a103fixAni;    
    public float aniSpeed;

    private float aniSpeedTemp;
    void Start () {
        aniSpeedTemp = aniSpeed;
    }


    void Update()
    {

        // Speed is applied to every clip before the branches below change aniSpeed, so a new speed
        // shows from the next frame. With aniSpeed 2, mode 3 gives 0.5.
        foreach (AnimationState st in GetComponent<Animation>())
        {
            st.speed = aniSpeed;
        }

        if (a103fixAni == 1)
        {
            GetComponent<Animation>().Play("a103Walk");
            aniSpeed = aniSpeedTemp;
        }

        if (a103fixAni == 2)
        {
            GetComponent<Animation>().Play("a103Attack");
            aniSpeed = aniSpeedTemp;
        }

        if (a103fixAni == 3)
        {
            GetComponent<Animation>().Play("a103AttackPre");
            aniSpeed = aniSpeedTemp * 0.25f;
        }

    }
}
