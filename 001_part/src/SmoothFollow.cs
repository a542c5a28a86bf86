using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
    float distance_set;	
	float distanceDamping;
	void  Start (){
	if(PlayerPrefs.GetInt("Sound",0) != 0)
	{ 
	(this.gameObject.GetComponent("AudioListener") as AudioListener).enabled = false; 
	}
	}
	
	void SetTarget(Transform obj)
	 {
	 target=  obj;
	 }
	/// <summary>
	/// LateUpdate lets the target finish moving this frame before the camera follows it.
	/// </summary>
	void LateUpdate (){
		
			if (!target)
				return;
			// Adding 180 to the target's yaw puts the camera behind the bike.
			float wantedRotationAngle = 180 + target.eulerAngles.y;
			
			float wantedHeight = target.position.y + height;
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			// The damping times deltaTime is the fraction of the gap closed each frame; with 3 at
			// 60 fps that is 5%.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
				
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
			
			
			distance = Mathf.Lerp(distance, distance_set + 1, distanceDamping * Time.deltaTime);
			transform.position = target.position;
			
			transform.position -= currentRotation * Vector3.forward * distance;
			
			// Height is eased separately, so only yaw affects the horizontal offset.
			transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
			
			transform.LookAt(target);
		}
}
