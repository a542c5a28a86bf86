/*
 * Draws a main-menu screen with Unity's immediate-mode GUI at a fixed 1280x800 design size, which
 * AutoResize scales to the real screen on every OnGUI pass. OnGUI shows one of four states,
 * checked in this order: the loading bar while splash_ is set, the quit popup while quit_bool is
 * set, the help panel while help_bool is set, and otherwise the bottom button bar. The saved
 * "Sound" key, where 0 (the default) means on, decides whether the menu audio plays and which
 * sound button is drawn. Pressing play starts loadNext, which sets splash_ so that Update fills
 * power_ and PowerBar draws it, and then loads scene 1 after six seconds.
 */
using UnityEngine;
using System.Collections;
using System; 

[System.Serializable]
public class MainUi : MonoBehaviour
{
	public  Texture Tittle; 
	bool splash_;
	public  Texture quit_;
	public GUIStyle yes_;
	public GUIStyle no_;
	
	public Texture mainbgbar;
	public Texture hp;
	bool help_bool=false;


	public GUIStyle backhp;
	public GUIStyle Sound_;
	public GUIStyle Sound_off;
	public GUIStyle play_;
	public GUIStyle More_;
	public GUIStyle Exit_;
	public GUIStyle invite_;
	public GUIStyle Share_;
	public GUIStyle high_score;
	public GUIStyle high_score_Lable;
	
	public AudioClip sound_clip;
	public GameObject objsound_;
	
	/// <summary>
	/// Design resolution: every Rect in this class is given in these units, and AutoResize
	/// stretches them to the real screen.
	/// </summary>
	private int Swidth=1280;
	private int  Sheight = 800;
	
	public Texture p1_progressBarEmpty;
	public Texture p1_progressBarFull;
	
	public GUIStyle empty;
	
	/// <summary>
	/// Fill fraction of the loading bar. Update raises it by 0.2 per second while splash_ is set,
	/// so it reaches 1 about five seconds in, before loadNext's six-second wait ends.
	/// </summary>
	float power_;
	public GameObject spark_;
	
	
	public virtual  void  Start (){
		help_bool = false;
		help_boolf = false;
		PlayerPrefs.SetInt("SendAnalytics", 1);
		if (PlayerPrefs.GetInt("Sound",0) == 0)
		{
			objsound_.audio.Play();
			spark_.audio.Play();
		}
		if (PlayerPrefs.GetInt("SendAnalytics",0) == 0)
			gameObject.SendMessage ("ChangeScreen");
		print("main menu");
		PlayerPrefs.SetInt("start",1);
		
	}
	
	public virtual  void  Update (){
		// The limit is checked before adding, so the last step can leave power_ slightly above 1.
		if (splash_ && power_ <=1)
		power_= (power_ + (Time.deltaTime * 0.2f));
	}
	
	public virtual  void  Quit_PopUp (){
		print("Quit_PopUp");
		GUI.DrawTexture (new Rect (0,0,Swidth,Sheight), quit_);	
		if (GUI.Button (new  Rect((Swidth*0.12f),(Sheight*0.78f),100,100), string.Empty,yes_))
		Application.Quit();
		if (GUI.Button (new  Rect((Swidth*0.3f),(Sheight*0.78f),100,100), string.Empty,no_)){
			PlayerPrefs.SetInt("exitno",1);
			// Clearing quit_bool makes the next OnGUI pass fall back to the button bar.
			quit_bool = false;
		}
	}
	
	bool quit_bool;
	
	public virtual  void  HelpPanel (){
		print("helpPanel");
		 PlayerPrefs.SetInt("help",1);
		GUI.DrawTexture (new Rect (0,0,Swidth,Sheight), hp);	
		if (GUI.Button (new  Rect(1180,10,70,70), string.Empty,backhp)){
			print("No help");
			help_bool = false;
			help_boolf = false;
		}
	}
	
	public virtual  void  PowerBar (){
		// The outer group centres the empty bar horizontally and places it 300 units below the
		// screen centre. With a bar 400 wide, x = 640 - 200 = 440.
		GUI.BeginGroup (new Rect (    Swidth/2- (p1_progressBarEmpty.width/2),   Sheight/2+300 , p1_progressBarEmpty.width, p1_progressBarEmpty.height));
		GUI.Box (new Rect (0,0, p1_progressBarEmpty.width, p1_progressBarEmpty.height+50), p1_progressBarEmpty,empty);
		GUI.BeginGroup (new Rect (  Swidth/2- (p1_progressBarEmpty.width/2), Sheight/2+300 , p1_progressBarFull.width * power_, p1_progressBarFull.height));
		GUI.Box (new Rect (0,0,p1_progressBarFull.width , p1_progressBarFull.height), p1_progressBarFull,  empty);
		GUI.EndGroup ();
		
		// This group's width is the full bar width times power_, so it clips the full texture to
		// that fraction. At power_ 0.5 on a 400-wide bar, 200 units show.
		GUI.BeginGroup (new Rect (0, 0, p1_progressBarFull.width * power_, p1_progressBarFull.height));
		GUI.Box (new Rect (0,0,p1_progressBarFull.width , p1_progressBarFull.height), p1_progressBarFull ,empty);
		GUI.EndGroup ();

		GUI.EndGroup();
	}
	
	bool help_boolf=false;
	
	public virtual  void  OnGUI (){
		// The scaling matrix must be set before anything is drawn, or this pass would use unscaled
		// coordinates.
		AutoResize(Swidth, Sheight);
		if (splash_ )
		{
			PowerBar();
		}
		else if (quit_bool)		
		Quit_PopUp();
		else if(help_bool){
			HelpPanel();
			// help_boolf makes "helpb" get written only once per opening of the panel; the back
			// button in HelpPanel clears it again.
			if (!help_boolf){
				PlayerPrefs.SetInt("helpb",1);
				help_boolf = true;
			}
		}
		else{

			GUI.DrawTexture (new Rect (3.3f,Sheight-120,1275,130), mainbgbar);	

			if (PlayerPrefs.GetInt("Sound",0) == 0)
			{
				// This button shows while sound is on. Pressing it stores 1 and stops both looping
				// sources.
				if (GUI.Button (new  Rect(15,(Sheight-250),100,100), string.Empty, Sound_)){
					PlayerPrefs.SetInt("Sound", 1);
					objsound_.audio.Stop();
					spark_.audio.Stop();
					if (PlayerPrefs.GetInt("SendAnalytics",0) == 0)
					{
						gameObject.SendMessage ("ButtonPressed","Sound_On");
					}
				}
			}
			else
			{
				if(GUI.Button (new  Rect(15,(Sheight-250),100,100), string.Empty,Sound_off))
				{
					// Turning sound back on plays sound_clip on this object, restarts both loops
					// and stores 0.
					audio.clip = sound_clip;
					audio.Play();
					objsound_.audio.Play();
					spark_.audio.Play();
					PlayerPrefs.SetInt("Sound", 0);
					
					if (PlayerPrefs.GetInt("SendAnalytics",0) == 0)
					{
						gameObject.SendMessage ("ButtonPressed","Sound_Off");
					}
				}
			}
			
			if (GUI.Button (new  Rect(690,(Sheight-100),250,90), string.Empty,More_))
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
			
			if (GUI.Button (new  Rect(385,(Sheight-100),250,90), string.Empty,invite_))
			{
				print("ExitBtn");
				PlayerPrefs.SetInt("exit", 1);
				
				// Flips quit_bool, and the popup's no button clears it again.
				if (!quit_bool)
				quit_bool = true;
				else
				quit_bool = false;
			}
			
			if (GUI.Button (new  Rect(1000,(Sheight-100),250,90), string.Empty,play_))
			{
				print("play");
				PlayerPrefs.SetInt("playbtn",1);
				if (PlayerPrefs.GetInt("Sound",0) == 0)
				{
					audio.clip = sound_clip;
					audio.Play();
				}
				
				if (PlayerPrefs.GetInt("SendAnalytics",0) == 0)
				{
					gameObject.SendMessage ("ButtonPressed","Bike Selection Button");
				}
				// StartCoroutine runs loadNext up to its first yield at once, so splash_ is
				// already set and the next pass shows only the loading bar.
				StartCoroutine(loadNext());
			}
		}
		
	}
	
	public virtual  IEnumerator  loadNext (){
		splash_ = true;
		yield return new WaitForSeconds(6.0f);
		
		// Loads build index 1 in the background.
		Application.LoadLevelAsync(1);
	}
	
	public static  void  AutoResize ( int screenWidth,   int screenHeight ){
		// For example, a 1920x1200 screen gives a ratio of (1.5, 1.5). The two axes are scaled
		// separately, so other aspect ratios stretch the layout.
		Vector2 resizeRatio = new Vector2( ((float)Screen.width) / ((float)screenWidth), ((float)Screen.height) / ((float)screenHeight));
		GUI.matrix = Matrix4x4.TRS( Vector3.zero,Quaternion.identity,new Vector3( resizeRatio.x, resizeRatio.y, 1 ) );
	}
}
