/*
 * Shows the buff icon while p1's superMuscle flag is set and hides it otherwise, checking every
 * frame.
 */
using UnityEngine;

public class buffTips : MonoBehaviour
{
    public GameObject buff;
    private p1Control player;

    void Start()
    {
        player = GameObject.Find("p1").GetComponent<p1Control>();
    }

    void Update()
    {
        if (player.superMuscle)
        {
            buff.SetActive(true);
        }
        else
        {
            buff.SetActive(false);
        }
    }

}
