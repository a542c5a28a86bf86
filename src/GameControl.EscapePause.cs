/*
 * Escape pauses by setting Time.timeScale to 0, unless the game is over; pressing it again
 * resumes.
 */
using UnityEngine;

public partial class GameControl : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (pause_ == false && gameOver == false)
			{
				print("escape and pause");
				PlayerPrefs.SetInt("gameplay",1);
				pause_ = true;
				Time.timeScale = 0;
			}
			else if (pause_ == true)
			{
				pause_ = false;
				Time.timeScale = 1;
			}
		}
	
	}
}
