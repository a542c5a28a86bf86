/*
 * Camera follow that runs in LateUpdate, after targets have moved for the frame. It eases its yaw
 * toward the target's yaw plus 180, its height toward the target's height plus height, and
 * distance toward distance_set + 1. It then sets the camera at that distance along the eased yaw,
 * looks at the target and tilts the view. It does nothing while target is unset.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public partial class SmoothFollow : MonoBehaviour 
{
    public Transform target;
	public float distance = 10.0f;
	public float distance_set;
	public float distanceDamping;
	public float height = 5.0f;
	public float heightDamping=2;
	public float rotationDamping=3;

    public void SetTarget(Transform obj) 
	{
        target = obj;   
    }
    
    public virtual void LateUpdate()
	{
        if(!target) return;
		// Adding 180 points the eased rotation backward, so subtracting its forward vector places
		// the camera on the side the target faces, looking back at it.
		float wantedRotationAngle = (target.eulerAngles.y + 180);
		float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

		// The blend factor is damping times frame time. At 3 and 0.02 s, about 6% of the remaining
		// gap closes per frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		distance = Mathf.Lerp(distance,distance_set+1,distanceDamping*Time.deltaTime);

		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
		transform.LookAt (target);

		// After LookAt, the pitch is lowered by 20 degrees, which tilts the view upward.
		transform.eulerAngles = new Vector3(transform.eulerAngles.x-20, transform.eulerAngles.y, transform.eulerAngles.z);
	}
}
