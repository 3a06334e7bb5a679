/*
 * Each click flips the SpEX flag on p1's p1Control, turning that cheat on or off.
 */
using UnityEngine;

public class cheatSP : MonoBehaviour
{
    private p1Control player;

    void Start()
    {
        player = GameObject.Find("p1").GetComponent<p1Control>();
    }

    void OnClick()
    {
        if (!player.SpEX)
        {
            player.SpEX = true;
        }
        else
        {
            player.SpEX = false;
        }
    }
}
