/*
 * Shows the in-game HUD, the pause menu and the game-over screen through Unity's immediate-mode
 * GUI, laid out in a fixed 1280x800 space that is scaled to the real screen. Start turns on the
 * bike chosen in PlayerPrefs and points the follow camera at it. Pausing sets pause_ and stops
 * time; GameOver sets gameOver. OnGUI reads both flags, plus hit_bol, to choose which screen to
 * draw. The menu and retry buttons load scenes by build index after a half-second coroutine delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class GameControl : MonoBehaviour
{
	public bool gameOver;
	public GameObject[] bikes_;
	public SmoothFollow cam_;

	public bool pause_;
	/// <summary>
	/// Virtual screen size that every GUI rect is laid out in; AutoResize maps it onto the real
	/// screen at the start of each OnGUI call.
	/// </summary>
	int Swidth=1280,Sheight=800;
	
	public Texture pause_bg;
	public Texture gameover_bg;
	public GUIStyle pause_btn,cash_,menu_btn ,retry_btn,resume_btn;
	
	public Texture lb_tex;
	public GUIStyle yes_btn, no_btn;
	//sound on/off
	public GameObject objsound_;

	public GUIStyle textStyle;
	public GUIStyle text_Style;
	bool play_signin;
	public string en_ = "null";
	/// <summary>
	/// When true, it hides the cash label and pause button, just as pause and game over do.
	/// </summary>
	public bool hit_bol ;
	/// <summary>
	/// Latch so the game-over print and the gameplay pref write run once, since OnGUI is called
	/// several times per frame.
	/// </summary>
	bool ad_bool;
	
		
	public void Start ()
	{

		PlayerPrefs.SetInt("hideall",1);
		print("Show banner");

		// Bike_Num defaults to 0 and must be a valid index into bikes_, because the same value
		// also picks the camera target and the bike used for the distance readout.
		bikes_[PlayerPrefs.GetInt("Bike_Num",0)].active = true;
		cam_.target = bikes_[PlayerPrefs.GetInt("Bike_Num",0)].transform;
		//audio start
		if (PlayerPrefs.GetInt("Sound",0) == 0)
			objsound_.audio.Play();

		textStyle.normal.textColor = Color.white;

	}
	
	public void GameOver()
	{
		gameOver = true;
	}

	public void OnGUI()
	{
		AutoResize(Swidth,Sheight);
		if(!pause_ && !gameOver && !hit_bol)
		{
			GUI.Label(new Rect(10,20,268,90),"                "+PlayerPrefs.GetInt("Cash",0).ToString(),cash_);
			// Swidth-75-10 = 1195, so the 85-wide button ends at x = 1280, flush with the right
			// edge of the virtual screen.
			if(GUI.Button( new Rect(Swidth-75-10, 20, 85,85),string.Empty, pause_btn) )
			{
				print("pause button");
				PlayerPrefs.SetInt("gameplay",1);
				pause_ = true;
				// A timeScale of 0 freezes physics and scaled-time waits until a popup button sets
				// it back to 1.
				Time.timeScale = 0;

			}//end pause btn

		}
		if(pause_)
		{
			PausePopUp();

		}
		// This is checked separately from pause_, so the game-over popup is drawn even while
		// paused.
		if(gameOver)
		{			if(!ad_bool)
			{
				ad_bool = true;
			  print("game over");
				PlayerPrefs.SetInt("gameplay",1);
			}
			GameOver_popup();
		}

	}


	public void LeaderBoard_PopUp()
	{
		// Centres the texture using its pixel size in virtual units; both buttons only clear
		// play_signin.
		GUI.DrawTexture(new Rect(Swidth/2 - lb_tex.width/2, Sheight/2 - lb_tex.height/2 ,lb_tex.width,lb_tex.height),lb_tex);
		GUI.Label(new Rect(Swidth/2-125,Sheight/2,300,100) , string.Empty+ PlayerPrefs.GetFloat("HighScore",0).ToString("F0") + " km", text_Style );
		if(GUI.Button(new Rect(Swidth/2-159-40 , Sheight/2+80 , 159 , 127),string.Empty,yes_btn ))
		{
			play_signin = false;
		}
		if(GUI.Button(new Rect(Swidth/2+40, Sheight/2+80 , 159 , 127),string.Empty, no_btn ))
		{
			play_signin = false;
		}

	}





	/// <summary>
	/// WaitForSeconds counts scaled time, so callers set timeScale to 1 first, or the wait would
	/// never finish while paused.
	/// </summary>
	public IEnumerator Load_level(int i)
	{
		yield return new WaitForSeconds(.5f );
		Application.LoadLevel(i);
	}


	public void PausePopUp()
	{
		GUI.DrawTexture(new Rect(0,0,Swidth,Sheight),pause_bg);
		if(GUI.Button(new Rect(Swidth*.35f,Sheight*.78f,100,100),string.Empty , menu_btn))
		{
			PlayerPrefs.SetInt("hideall",1);
			Time.timeScale = 1;
			StartCoroutine(Load_level(0));
			if(PlayerPrefs.GetInt("SendAnalytics",0) == 0 )
				gameObject.SendMessage("ButtonPressed" , "Pause Menu Btn");
		}
		if(GUI.Button(new Rect(Swidth*.23f,Sheight*.78f,100,100),string.Empty, retry_btn))
		{
			PlayerPrefs.SetInt("hideall",1);
			Time.timeScale = 1;
			StartCoroutine(Load_level(2));
			if(PlayerPrefs.GetInt("SendAnalytics",0) == 0 )
				gameObject.SendMessage("ButtonPressed" , "Pause Retry Btn");
		}
		if(GUI.Button(new Rect(Swidth*.1f,Sheight*.78f,100,100),string.Empty ,resume_btn))
		{
			PlayerPrefs.SetInt("hideall",1);
			Time.timeScale = 1;
			pause_ = false;
			if(PlayerPrefs.GetInt("SendAnalytics",0) == 0 )
				gameObject.SendMessage("ButtonPressed" , "Pause Resume Btn");
		}


	}
	
	public void GameOver_popup()
	{
		GUI.DrawTexture(new Rect(0,0,Swidth,Sheight),gameover_bg);
		//calculate distance
		float dis_ = bikes_[PlayerPrefs.GetInt("Bike_Num",0)].transform.position.z/200;
		
		GUI.Label(new Rect(Swidth/3.5f,Sheight*.58f,400,100) , string.Empty+ PlayerPrefs.GetFloat("HighScore",0).ToString("F0") + " km", textStyle );
		// Distance is the bike's z position divided by 200, so z = 50000 shows as "250 km" after
		// F0 rounding.
		GUI.Label(new Rect(Swidth/3.5f,Sheight*.65f,300,100) ,string.Empty+dis_.ToString("F0") + " km", textStyle);

		if(GUI.Button(new Rect(Swidth*.33f,Sheight*.78f,100,100),string.Empty,retry_btn))
		{
			PlayerPrefs.SetInt("hideall",1);
			StartCoroutine(Load_level(2));
			if(PlayerPrefs.GetInt("SendAnalytics",0) == 0 )
				gameObject.SendMessage("ButtonPressed" , "GameOver Retry Btn");
		}
		if(GUI.Button(new Rect(Swidth*.12f,Sheight*.78f,100,100),string.Empty, menu_btn))
		{
			PlayerPrefs.SetInt("hideall",1);
			StartCoroutine(Load_level(0));
			if(PlayerPrefs.GetInt("SendAnalytics",0) == 0 )
				gameObject.SendMessage("ButtonPressed" , "GameOver Menu Btn");
		}
		
	}

	public static void AutoResize(int screenWidth, int screenHeight)
	{
		// Real-to-virtual ratio per axis: a 1920x1200 screen gives 1.5 on both axes, and the GUI
		// matrix then scales every later rect by that amount.
		Vector2 resizeRatio = new Vector2(Screen.width/UnityScript.Lang.UnityBuiltins.parseFloat(screenWidth),Screen.height/UnityScript.Lang.UnityBuiltins.parseFloat(screenHeight));
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}


}
