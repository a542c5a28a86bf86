/*
 * Spins the wheel mesh about its local z axis to match its WheelCollider's rotation rate.
 */
using UnityEngine;

[System.Serializable]
public class wheelspin : MonoBehaviour
{

	public Transform wheelTransform; 
	public WheelCollider wheelCollider;
	
	public void Start()
	{
		wheelCollider = (WheelCollider)( gameObject.GetComponent( typeof(WheelCollider) ) );
	}
	

	public void Update()
	{
		// rpm/60 gives revolutions per second, so 120 rpm turns it 720 degrees per second.
		wheelTransform.Rotate( 0 ,  0  , ( wheelCollider.rpm / 60) * -360 * Time.deltaTime ); 
	}
}
