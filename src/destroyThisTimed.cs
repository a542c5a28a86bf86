/*
 * Destroys its GameObject destroyTime seconds after Start runs, 5 by default as set in the
 * constructor.
 */
using UnityEngine;
using System; 
[System.Serializable]
public class destroyThisTimed : MonoBehaviour
{
	public float destroyTime;
	
	public destroyThisTimed (){
		destroyTime = 5;
	}
	
	public virtual  void  Start (){
		Destroy (gameObject, destroyTime);
	}
	
	public virtual  void  Update (){
	}
}
