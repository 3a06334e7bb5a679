/*
 * Renames its object to "p1Button" in Awake, before any Start runs.
 */
using UnityEngine;

public class p1ButtonName : MonoBehaviour
{
    void Awake()
    {
        this.name = "p1Button";
    }
}
