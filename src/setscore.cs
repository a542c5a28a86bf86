/*
 * Reports the stored high score, cut to an int, to a leaderboard when the GooglePlay preference is
 * 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class setscore : MonoBehaviour {
	
	
	void Start () {	
	}
	
	void Update () {
		
	}
	
	void Score(){
		if(PlayerPrefs.GetInt("GooglePlay",0) == 1)
		{
		int j_ = (int)PlayerPrefs.GetFloat("HighScore",0f);
		Social.ReportScore(j_, "LEADERBOARD_ID", (bool succ)=> {});
		}
}
}
