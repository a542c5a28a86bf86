/*
 * Keeps this object at a fixed z offset, distance, from the bike chosen in Start, leaving x and y
 * unchanged. The bike is taken from gameControl.bikes_ at the saved "Bike_Num" index, default 0.
 */
using UnityEngine;
using System;
[System.Serializable]
public class Mountains_Distance : MonoBehaviour
{
	public GameObject player;
	public float distance;
	public GameControl gameControl;

	public virtual  void Start (){
		player = gameControl.bikes_[PlayerPrefs.GetInt("Bike_Num",0)];
	}
	
	public virtual  void  Update (){
		gameObject.transform.position = new Vector3( gameObject.transform.position.x, gameObject.transform.position.y, player.transform.position.z + distance);
	}
}
