/*
 * Keeps the camera trailing a target each frame and runs vertical shake tweens on request. Follow
 * picks a yaw offset and a height from the target rotation's y component, and the static zoomIn
 * can override that height. It then eases yaw and height toward those values and places the camera
 * distance units behind the target, looking at it. Other code sets the static shakeHit to a code,
 * and Update plays the matching iTween move and clears it.
 */
using UnityEngine;

public class cameraControl : MonoBehaviour {

    public GameObject target;
    float wantedRotationAngle;
    float wantedHeight;
    float currentRotationAngle;
    float currentHeight;
    Quaternion currentRotation;
    public float distance = 11.0f;
    public float height = 12.0f;
    public float heightDamping = 1.0f;
    public float rotationDamping = 0.5f;
    public static int shakeHit;
	public static int zoomIn;
	public int effectValue=15;

    // Use this for initialization
    void Start()
    {
		if (Application.loadedLevelName != "mission_NetworkingGame") {
			target = GameObject.Find ("p1");
		}
		zoomIn = 0;
    }

	void Follow()
	{
		// rotation.y is the quaternion's y component, in the range -1 to 1. It is the base wanted
		// yaw before a band offset is added.
		wantedRotationAngle = (target.transform.rotation.y);

		
		// The four bands split -1..1 into quarters. For example, y = 0.3 falls in (0, 0.5], which
		// gives -15 with the default effectValue and height 14. A value of exactly -1 matches no
		// band, so height keeps its last value.
		if(target.transform.rotation.y > 0){
			if(target.transform.rotation.y <= 0.5f){
				wantedRotationAngle = wantedRotationAngle - effectValue;
				height = 14;
			}
		}
		if(target.transform.rotation.y > 0.5f){
			if(target.transform.rotation.y <= 1f){
				wantedRotationAngle = wantedRotationAngle + effectValue;
				height = 9;
			}
		}
		if(target.transform.rotation.y > -1){
			if(target.transform.rotation.y <= -0.5f){
				wantedRotationAngle = wantedRotationAngle - effectValue;
				height = 9;
			}
		}

		if(target.transform.rotation.y > -0.5f){
			if(target.transform.rotation.y <= 0){
				wantedRotationAngle = wantedRotationAngle + effectValue;
				height = 14;
			}
		}
		// zoomIn 1, 2 and 3 override the band height after it is chosen; any other value leaves it
		// alone.
		if (zoomIn == 1) {
			height = 0;
		}
		if (zoomIn == 3) {
			height = 30;
		}
		if (zoomIn == 2) {
			height = 6;
		}
	
		wantedHeight = target.transform.position.y + height;
		currentRotationAngle = transform.eulerAngles.y;
		currentHeight = transform.position.y;
		
		// Damping times frame time is the fraction of the gap closed each frame, so a larger
		// damping value converges faster.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * RealTime.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * RealTime.deltaTime);
		
		currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = target.transform.position;
		// Stepping back along the eased yaw by distance, then replacing y with the eased height,
		// puts the camera behind and above the target.
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt(target.transform);
	}


    // Update is called once per frame
    void Update()
    {

        if (target != null)
        {
            Follow();
        }

        

        // Each code is cleared before its tween starts, so one request gives one shake; the codes
        // differ in rise and duration.
        if (shakeHit == 1) 
        {
            shakeHit = 0;
            iTween.MoveBy(gameObject, iTween.Hash("y",1.5f,"easeType","easeOutElastic","loopType","none","Time",0.5f));
        }
        if (shakeHit == 2)
        {
            shakeHit = 0;
            iTween.MoveBy(gameObject, iTween.Hash("y",1,"easeType","easeOutElastic","loopType","none","Time",0.5f));
        }
        if (shakeHit == 5)
        {
            shakeHit = 0;
            iTween.MoveBy(gameObject, iTween.Hash("y",2,"easeType","easeOutElastic","loopType","none","Time",0.8f));
        }
        if (shakeHit == 3)
        {
            shakeHit = 0;
            iTween.MoveBy(gameObject, iTween.Hash("y",5,"easeType","easeOutElastic","loopType","none","Time",5));
        }
        if (shakeHit == 4)
        {
            shakeHit = 0;
            iTween.MoveBy(gameObject, iTween.Hash("y",10,"easeType","easeOutElastic","loopType","none","Time",1));
        }
        if (shakeHit == 6)
        {
            shakeHit = 0;
            iTween.MoveBy(gameObject, iTween.Hash("y",0.25,"easeType","easeOutElastic","loopType","none","Time",0.25f));
        }
        if (shakeHit == 7)
        {
            shakeHit = 0;
            iTween.MoveBy(gameObject, iTween.Hash("y",3,"easeType","easeOutElastic","loopType","none","Time",0.75f));
        }


    }




}
