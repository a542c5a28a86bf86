/*
 * Same follow logic as SmoothFollow, except that Start takes the target from game_control.bikes_
 * at the saved "Bike_Num" index. The yaw is eased to the target's own yaw, so the camera trails
 * behind it. Distance eases to distance_set, and the pitch is tilted by 10 degrees instead of 20.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow_Cam2 : MonoBehaviour 
{
    public Transform target;
	public float distance = 10.0f;
	public float distance_set;
	public float distanceDamping;
	public float height = 5.0f;
	public float heightDamping=2;
	public float rotationDamping=3;
	public GameControl game_control; 
	
	public virtual void Start () {

		// This replaces any target assigned beforehand, and SetTarget can change it later.
		target = game_control.bikes_[PlayerPrefs.GetInt("Bike_Num",0)].transform;

	}
	
    public void SetTarget(Transform obj) 
	{
        target = obj;   
    }
    
    public virtual void LateUpdate()
	{
        if(!target) return;
		float wantedRotationAngle = (target.eulerAngles.y);
		float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Distance eases exactly to distance_set here, with no extra unit added.
		distance = Mathf.Lerp(distance,distance_set,distanceDamping*Time.deltaTime);

		transform.position = target.position;
		// With yaw 0 and distance 10, the camera lands at the target's position minus (0, 0, 10)
		// before the height is applied.
		transform.position -= currentRotation * Vector3.forward * distance;

		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

		transform.LookAt (target);

		// Lowers the pitch by 10 degrees after LookAt, tilting the view slightly upward.
		transform.eulerAngles = new Vector3(transform.eulerAngles.x-10, transform.eulerAngles.y, transform.eulerAngles.z);
	}
}
