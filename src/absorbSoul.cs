/*
 * Switches a soul-absorb mode on while a UI control is held and off on release, mirroring that
 * state into gameControl.absorbSoul and into two particle emitters found under the p1 object.
 */
using UnityEngine;

public class absorbSoul : MonoBehaviour {

	private GameObject absorbSoulPar1;
	private GameObject absorbSoulPar2;
	void Start () {
	
        // The emitters are looked up only when the "p1p2" preference is 1, and OnPress uses them
        // without checking for null.
        if (PlayerPrefs.GetInt("p1p2") == 1)
        {
            absorbSoulPar1 = GameObject.Find("/p1/Particle/par_absorbSoul");
            absorbSoulPar2 = GameObject.Find("/p1/Particle/par_absorbSoul/par_absorbSoul2");
        }

    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            gameControl.absorbSoul = true;

            absorbSoulPar1.GetComponent<ParticleSystem>().enableEmission = true;
            absorbSoulPar2.GetComponent<ParticleSystem>().enableEmission = true;
            musicControl.mCall = 12;
        }
        else
        {
            gameControl.absorbSoul = false;

            absorbSoulPar1.GetComponent<ParticleSystem>().enableEmission = false;
            absorbSoulPar2.GetComponent<ParticleSystem>().enableEmission = false;
        }
    }
}
