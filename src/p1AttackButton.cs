/*
 * A click makes p1 attack unless p1Control's static teachLock flag is set.
 */
using UnityEngine;

public class p1AttackButton : MonoBehaviour {

    private p1Control player1;

    void Start()
    {
        player1 = GameObject.Find("p1").GetComponent<p1Control>();
    }

    void OnClick()
    {
        if (!p1Control.teachLock)
        {
            player1.Attack();
        }
    }
}
