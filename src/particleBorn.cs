/*
 * Spawn marker that creates its enemy prefab once after bornTime_s, then destroys itself after
 * removeTime_s, treating 50 physics steps as one second.
 */
using UnityEngine;

public class particleBorn : MonoBehaviour {

    public float bornTime_s;									//給幾秒生怪
    public float removeTime_s;
    public GameObject enemy;
    private int time;

    void Start()
    {
        musicControl.mCall = 5;
    }

    void FixedUpdate()
    {
        time++;

        if (time > bornTime_s * 50)
        {
            // Moving the spawn time past removeTime_s stops repeat spawns. With born at 1 and
            // remove at 2, the enemy spawns at step 51 and the marker is removed at step 101.
            bornTime_s = removeTime_s + 1;
            Object.Instantiate(enemy, transform.position, Quaternion.identity);
        }

        if (time > removeTime_s * 50)
        {
            Destroy(this.gameObject);
        }

    }
    
}
