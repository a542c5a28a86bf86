/*
 * Turns off this object's AudioListener when the stored Sound preference is non-zero.
 */
using UnityEngine;

public partial class SmoothFollow : MonoBehaviour {

	void  Start (){
	if(PlayerPrefs.GetInt("Sound",0) != 0)
	{ 
	(this.gameObject.GetComponent("AudioListener") as AudioListener).enabled = false; 
	}
	}
}
