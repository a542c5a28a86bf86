using UnityEngine;

/// <summary>
/// Race controller: pausing and game over both freeze play through Time.timeScale and switch OnGUI
/// to a popup.
/// </summary>
public class GameControl : MonoBehaviour {

	int Swidth=1280;
	int Sheight=800;
	
	bool gameOver = false;
	string en_= "null";
	
	GameObject[] bikes_;	
	SmoothFollow cam_;
	
	bool pause_ = false;
	
	Texture pause_bg;
	Texture gameover_bg;	
	
	GUIStyle pause_btn;
	GUIStyle cash_;
	GUIStyle menu_btn;
	GUIStyle retry_btn;
	GUIStyle resume_btn;
	Texture lb_tex;
	GUIStyle yes_btn,no_btn;
	
	GameObject objsound_;
	
	GUIStyle textStyle;
	GUIStyle text_Style;
	bool play_signin=false;
	bool hit_bol=false;
	
	bool ad_bool=false;
	void Start () {
		print("Show banner");
		// Bike_Num must be a valid index into bikes_; the same bike is followed by the camera and
		// measured for distance.
		bikes_[PlayerPrefs.GetInt("Bike_Num",0)].active = true;
		// Sound 0 means sound on; SmoothFollow turns off the AudioListener for any other value.
		if(PlayerPrefs.GetInt("Sound",0) == 0)
		{
		objsound_.audio.Play();
		}
		cam_.target = bikes_[PlayerPrefs.GetInt("Bike_Num",0)].transform;
		textStyle.normal.textColor=Color.white;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape cannot pause once the game is over, but it resumes when paused.
			if (pause_ == false && gameOver == false)
			{
				print("escape and pause");
				PlayerPrefs.SetInt("interstitial",1);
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
	
	void GameOver()
	{
	gameOver =true;		
	}
	
		
	void OnGUI() {
		
		AutoResize(Swidth, Sheight);	
		
		// The cash label and pause button show only during active riding.
		if (pause_ == false && gameOver == false && hit_bol==false)
		{			
		GUI.Label(new Rect(10, 20, 268, 90), "                " + PlayerPrefs.GetInt("Cash",0).ToString(), cash_);			
		if(GUI.Button(new Rect(Swidth - 75 - 10,20, 85, 85), "", pause_btn))
			{
			print("pause button");
			PlayerPrefs.SetInt("interstitial",1);
			pause_ = true;
			Time.timeScale = 0;
			}
			
		}
	
		if(pause_ == true)
		{
			PausePopUp();			
		}
	
	
	if(gameOver == true)
			{
			// OnGUI runs several times per frame, so ad_bool makes the game-over flag be written
			// only once.
			if(ad_bool == false)
			{
			ad_bool = true;
			print("game over");
			PlayerPrefs.SetInt("interstitial",1);
			}
			GameOver_popup();
		}
	}
	
	
	void LeaderBoard_PopUp()
	{	
	GUI.DrawTexture(new Rect(Swidth/2 - lb_tex.width/2, Sheight/2 - lb_tex.height/2, lb_tex.width, lb_tex.height), lb_tex);
	GUI.Label(new Rect(Swidth/2 - 125 ,  Sheight/2 , 300, 100),  "" + PlayerPrefs.GetFloat("HighScore").ToString("F0") +" km" ,text_Style);
	if(GUI.Button(new Rect(Swidth/2 - (159 + 40) ,  Sheight/2 + 80 , 159, 127), "",yes_btn) )
		{
		play_signin = false;
		}
	if(GUI.Button(new Rect(Swidth/2  + 40,  Sheight/2 + 80 , 159, 127), "",no_btn) )
		{
		play_signin = false;
		}
	
	}
	
	public void Load_level(int i)
	{
		
		Application.LoadLevel(i);		
 		
		
	}
	
	void PausePopUp()
	{		
	GUI.DrawTexture(new Rect(0, 0, 1280, 800), pause_bg);
		
		if(GUI.Button(new Rect(Swidth*0.59f,  Sheight*0.88f , 300, 100), "" , menu_btn))
		{
		// timeScale carries over to the next scene, so it must be reset before loading or that
		// scene starts frozen.
		Time.timeScale = 1;
		Load_level(0);
		PlayerPrefs.SetInt("unity",1);
			// SendAnalytics 0 enables reporting; ButtonPressed must be handled by a component on
			// this GameObject.
			if(PlayerPrefs.GetInt("SendAnalytics",0) == 0)
				{
				gameObject.SendMessage("ButtonPressed","Pause Menu Btn");
				}
		}
		if(GUI.Button(new Rect(Swidth*0.11f,  Sheight*0.88f , 300, 100), "" , retry_btn))
		{
		Time.timeScale = 1;        
		Load_level(2);
		if(PlayerPrefs.GetInt("SendAnalytics",0) == 0)
				{
				gameObject.SendMessage("ButtonPressed","Pause Retry Btn");
				}
		}
		if(GUI.Button(new Rect(Swidth*0.35f,  Sheight*0.88f , 300, 100), "" , resume_btn))
		{
		Time.timeScale = 1;
		pause_ = false;
		
			if(PlayerPrefs.GetInt("SendAnalytics",0) == 0)
				{
				gameObject.SendMessage("ButtonPressed","Pause Resume Btn");
				}
		}
	
	}
	
	void GameOver_popup()
	{
		GUI.DrawTexture(new Rect(0, 0, 1280, 800), gameover_bg);
		
		// Shown distance is bike z / 200, e.g. z = 3000 shows "15 km".
		float  dist_ = bikes_[PlayerPrefs.GetInt("Bike_Num",0)].transform.position.z/200;
		
		GUI.Label(new Rect(Swidth/7.5f,  Sheight*0.53f , 400, 100),  "" + PlayerPrefs.GetFloat("HighScore").ToString("F0") +" km" ,textStyle);
		GUI.Label(new Rect(Swidth/7.5f,  Sheight*0.70f , 300, 100),  "" + dist_.ToString("F0") +" km" ,textStyle);		
		
		if(GUI.Button(new Rect(Swidth*0.25f,  Sheight*0.88f , 350, 95), "" , retry_btn))
		{
		Load_level(2);
			if(PlayerPrefs.GetInt("SendAnalytics",0) == 0)
				{
				gameObject.SendMessage("ButtonPressed","GameOver Retry Btn");
				}
		}
		if(GUI.Button(new Rect(Swidth*0.55f,  Sheight*0.88f , 350, 95), "" , menu_btn))
		{
		Load_level(0);
		PlayerPrefs.SetInt("unity",1);
			if(PlayerPrefs.GetInt("SendAnalytics",0) == 0)
				{
				gameObject.SendMessage("ButtonPressed","GameOver Menu Btn");
				}
		}
		
	}
	                                         
	public static void AutoResize(int screenWidth, int screenHeight) {
        
        
    }
}
