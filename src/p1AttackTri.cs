/*
 * Player attack hitbox. While the static p1Control.atkTriON flag is set, the first target reported
 * in OnTriggerStay loses HP based on the "p1_atk" preference. It is also knocked back and spawns
 * hit effects, and the hit adds to sp, combo and the hit tally. The flag is then cleared, so one
 * swing lands on one target. Enemy types are told apart by exact object names. The networked level
 * also adds damage to PlayerNetWorking and spawns effects through Photon.
 */
using UnityEngine;

public class p1AttackTri : MonoBehaviour {

    private ai01 AI01;
    private ai02 AI02;
    private ai03 AI03;
    private boss01 Boss01;

    private Rigidbody objRigibody;
    private Vector3 forceDir;
    private p1Control p1control;
    private GameObject atkHitPar;
    private GameObject atkHitPar2;
    private GameObject atkHitPar3;

    void Start()
    {
        // Taken from a parent, so this trigger must sit under the player's p1Control object.
        p1control = GetComponentInParent<p1Control>();
        // The networked level uses the Photon-ready effects; atkHitPar3 is the same in both.
        atkHitPar3 = Resources.Load("p1/atkHit2") as GameObject;
        // atkHitPar3 is shared by both branches.
        if (Application.loadedLevelName != "mission_NetworkingGame")
        {
            atkHitPar = Resources.Load("DamageHitParticle") as GameObject;
            atkHitPar2 = Resources.Load("p1/atkHit") as GameObject;
        }
        else
        {
            atkHitPar = Resources.Load("DamageHitParticleNet") as GameObject;
            atkHitPar2 = Resources.Load("atkHitNet") as GameObject;
        }
    }

    void OnTriggerStay(Collider obj)
    {


        //碰到敵人

        if (obj.tag == "enemy" || (obj.name != "p1" && obj.tag == "Player"))
        {
            // Targets are enemy-tagged objects and any Player-tagged object other than p1. Objects
            // whose names match none of the checks below still get knockback, effects and
            // counters, but lose no HP.
            if (p1Control.atkTriON)
            {
                if (obj.name == "ai01")
                {
                    AI01 = obj.GetComponent<ai01>();
                    if (!p1control.superMuscle)
                    {
                        // superMuscle doubles damage: with "p1_atk" at 10, a hit removes 10 HP
                        // normally and 20 with it.
                        AI01.HP -= PlayerPrefs.GetFloat("p1_atk");
                    }
                    else
                    {
                        AI01.HP -= (PlayerPrefs.GetFloat("p1_atk")*2);
                    }
                }
                if (obj.name == "ai02")
                {
                    AI02 = obj.GetComponent<ai02>();
                    if (!p1control.superMuscle)
                    {
                        AI02.HP -= PlayerPrefs.GetFloat("p1_atk");
                    }
                    else
                    {
                        AI02.HP -= (PlayerPrefs.GetFloat("p1_atk")*2);
                    }
                }
                if (obj.name == "ai03")
                {
                    AI03 = obj.GetComponent<ai03>();
                    if (!p1control.superMuscle)
                    {
                        AI03.HP -= PlayerPrefs.GetFloat("p1_atk");
                    }
                    else
                    {
                        AI03.HP -= (PlayerPrefs.GetFloat("p1_atk")*2);
                    }
                }
                if (obj.name == "boss01")
                {
                    Boss01 = obj.GetComponent<boss01>();
                    if (!p1control.superMuscle)
                    {
                        Boss01.HP -= PlayerPrefs.GetFloat("p1_atk");
                    }
                    else
                    {
                        Boss01.HP -= (PlayerPrefs.GetFloat("p1_atk")*2);
                    }
                }
                if (Application.loadedLevelName == "mission_NetworkingGame")
                {
                    // Networked damage is three quarters of the base attack and ignores
                    // superMuscle: a "p1_atk" of 10 adds 7.5.
                    PlayerNetWorking.networkingHurt += (PlayerPrefs.GetFloat("p1_atk") * 0.75f);
                }
                objRigibody = obj.GetComponent<Rigidbody>();
                forceDir = obj.transform.position - transform.position;
                forceDir.Normalize();

                // Each landed hit gives one sp.
                p1control.sp += 1;
                if (Application.loadedLevelName != "mission_NetworkingGame")
                {
                    Object.Instantiate(atkHitPar, obj.transform.position, Quaternion.identity);
                    // The second effect sits midway between the hitbox and the target at height 2;
                    // a hitbox at x 0 and a target at x 4 place it at x 2.
                    Object.Instantiate(atkHitPar2, new Vector3((obj.transform.position.x + transform.position.x) * 0.5f, 2, (obj.transform.position.z + transform.position.z) * 0.5f), Quaternion.identity);
                }
                else
                {
                    // PhotonNetwork.Instantiate spawns by prefab name, so the loaded prefabs only
                    // supply their names here; group 0 is passed.
                    PhotonNetwork.Instantiate(atkHitPar.name, obj.transform.position, Quaternion.identity, 0);
                    PhotonNetwork.Instantiate(atkHitPar2.name, new Vector3((obj.transform.position.x + transform.position.x) * 0.5f, 2, (obj.transform.position.z + transform.position.z) * 0.5f), Quaternion.identity, 0);
                }
                //命中率紀錄
                PlayerPrefs.SetFloat("hitRate_son", PlayerPrefs.GetFloat("hitRate_son") + 1);
                combo.Combo++;
                if (!p1control.superMuscle)
                {
                    musicControl.mCall = 3;
                    cameraControl.shakeHit = 2;
                    // The knockback impulse along the hitbox-to-target direction is 7, doubled to
                    // 14 on the fourth combo step, and 25 under superMuscle.
                    if (p1control.p1Combo == 4)
                    {
                        objRigibody.GetComponent<Rigidbody>().AddForce(forceDir * 14, ForceMode.Impulse);
                    }
                    else
                    {
                        objRigibody.GetComponent<Rigidbody>().AddForce(forceDir * 7, ForceMode.Impulse);
                    }
                }
                else
                {
                    musicControl.mCall = 19;
                    cameraControl.shakeHit = 5;
                    objRigibody.GetComponent<Rigidbody>().AddForce(forceDir * 25, ForceMode.Impulse);
                    Object.Instantiate(atkHitPar3, new Vector3((obj.transform.position.x + transform.position.x) * 0.5f, 2, (obj.transform.position.z + transform.position.z) * 0.5f), Quaternion.identity);
                }

                

            }
            // The flag is cleared after any enemy or player contact, even when it was already off,
            // so later contacts deal nothing until it is set again.
            p1Control.atkTriON = false;
        }


    }
}
