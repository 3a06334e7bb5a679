/*
 * Each click flips the HpEX flag on p1's p1Control, turning that cheat on or off.
 */
using UnityEngine;

public class cheatHP : MonoBehaviour
{
    private p1Control player;

    void Start()
    {
        player = GameObject.Find("p1").GetComponent<p1Control>();
    }

    void OnClick()
    {
        if (!player.HpEX)
        {
            player.HpEX = true;
        }
        else
        {
            player.HpEX = false;
        }
    }
}
