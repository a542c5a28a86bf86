// The host's part of levels 0, 1 and 2: the objects that each level holds, with blank placeholder
// textures and the scripts' fields set as a scene would set them. Objects are made inactive and
// woken together at the end, as a level load does; prefabs and the race bikes stay inactive.
using System.Collections.Generic;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Objects made by Make since the last Activate. Activate wakes them all and empties the list.
	/// Objects made only through Prefab never enter it, so they stay inactive as templates.
	/// </summary>
	static readonly List<GameObject> made = new List<GameObject>();

	/// <summary>
	/// Maps level indexes to builders. On a load, the player loop first destroys every object not
	/// kept across loads, then runs the builder for that level.
	/// </summary>
	public static void Register()
	{
		PlayerLoop.levels[0] = Menu;
		PlayerLoop.levels[1] = BikeSelect;
		PlayerLoop.levels[2] = Race;
	}

	// The object kept across loads that owns the ads and follows the game's flags.
	public static GameObject Ads()
	{
		GameObject ads = Make("Ads");
		ads.AddComponent<AdsManager>();
		InitializeAds init = ads.AddComponent<InitializeAds>();
		// The fields are private, so reflection sets them. Each gets "test-" and its own name, so
		// appId gets "test-appId". They must be set before Activate below, because the components
		// awake only when the inactive object is made active.
		foreach (string id in new[] { "appId", "BannerId", "RectangleID", "NativeID", "cSmartBanner", "InterstitialId", "unityID" })
			typeof(InitializeAds).GetField(id, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(init, "test-" + id);
		ads.AddComponent<callAdds>();
		// Wakes the ad object at once, ahead of the objects that Menu makes after this call.
		Activate();
		return ads;
	}

	public static void Menu()
	{
		Ads();
		GameObject ui = Sound("MainUi");
		MainUi menu = ui.AddComponent<MainUi>();
		menu.objsound_ = Sound("Music");
		menu.spark_ = Sound("Spark");
		menu.sound_clip = new AudioClip();
		menu.Tittle = Blank();
		menu.quit_ = Blank();
		menu.mainbgbar = Blank();
		menu.hp = Blank();
		menu.p1_progressBarEmpty = Blank();
		menu.p1_progressBarFull = Blank();
		MainMenuSpawn spawn = Make("Spawn").AddComponent<MainMenuSpawn>();
		spawn.transform.position = new Vector3(0, 0, 30);
		spawn.time = 2;
		// The three cars come from Prefab, so they stay inactive templates. Their wheel objects
		// come from Make and are woken.
		spawn.cars = new GameObject[] { MenuCar("Car0"), MenuCar("Car1"), MenuCar("Car2") };
		Activate();
	}

	public static void BikeSelect()
	{
		RoadScript_BikeSelect road = Make("Road").AddComponent<RoadScript_BikeSelect>();
		road.speed = 60;
		road.road_ = new GameObject[] { Make("Road0"), Make("Road1") };
		// The first road piece stays at the origin, and the second sits beside it along x.
		road.road_[1].transform.position = new Vector3(402.76935f, 0, 0);
		Activate();
	}

	public static void Race()
	{
		// Tagged so that FindGameObjectWithTag can reach the game control once it is active; the
		// host looks it up this way.
		GameObject control = Make("GameControl", "GameController");
		GameControl game = control.AddComponent<GameControl>();
		control.AddComponent<setscore>();
		game.bikes_ = new GameObject[] { Bike("Bike0"), Bike("Bike1") };
		game.objsound_ = Sound("RaceMusic");
		game.pause_bg = Blank();
		game.gameover_bg = Blank();
		game.lb_tex = Blank();
		GameObject cam = Make("Main Camera", "MainCamera");
		cam.AddComponent<AudioListener>();
		game.cam_ = cam.AddComponent<SmoothFollow>();
		game.cam_.distance_set = 6;
		game.cam_.distanceDamping = 2;
		game.cam_.height = 3;
		SmoothFollow_Cam2 cam2 = Make("Camera 2").AddComponent<SmoothFollow_Cam2>();
		cam2.game_control = game;
		cam2.distance_set = 4;
		cam2.distanceDamping = 2;
		Mountains_Distance mountains = Make("Mountains").AddComponent<Mountains_Distance>();
		mountains.gameControl = game;
		mountains.distance = 800;
		RoadInfinite road = Make("Road").AddComponent<RoadInfinite>();
		road.road_ = new GameObject[] { Make("Road0"), Make("Road1") };
		// inc_ is read before Activate, so it still holds the value the field starts with, before
		// any Awake runs.
		road.road_[1].transform.position = new Vector3(0, 0, road.inc_);
		// This object is a template only and is never woken. Its timer of 2 is copied into each
		// clone.
		GameObject explosion = Prefab("Explosion");
		explosion.AddComponent<destroyThisTimed>().destroyTime = 2;
		for (int i = 0; i < 2; i++)
		{
			GameObject car = Car(Sound("Traffic" + i));
			// For i = 0 the car stands at (0, 0, 80); for i = 1 it stands at (3.5, 0, 200).
			car.transform.position = new Vector3(3.5f * i, 0, 80 + 120 * i);
			Opponent_AI ai = car.AddComponent<Opponent_AI>();
			ai.wheels_ = Wheels(car);
			ai.w_l = Make("Wheel L").transform;
			ai.w_r = Make("Wheel R").transform;
			ai.Ai_ = true;
			ai.timer_AI = 2;
			ai.m_torq = 40;
			ai.explode = explosion;
		}
		Activate();
	}

	/// <summary>
	/// Builds one inactive menu car template. It gets four wheel colliders, an AI with a torque of
	/// 50 (the race traffic gets 40), and a timed destroy of 12 that each clone inherits.
	/// </summary>
	static GameObject MenuCar(string name)
	{
		GameObject car = Car(Prefab(name));
		Opponent_AI_Main ai = car.AddComponent<Opponent_AI_Main>();
		ai.wheels_ = Wheels(car);
		// No parenting here: the wheel meshes are objects of their own, shared by the clones.
		ai.w_l = Make(name + " wheel L").transform;
		ai.w_r = Make(name + " wheel R").transform;
		ai.Ai_ = true;
		ai.timer_AI = 2;
		ai.m_torq = 50;
		car.AddComponent<destroyThisTimed>().destroyTime = 12;
		return car;
	}

	static GameObject Bike(string name)
	{
		GameObject bike = Prefab(name);
		bike.tag = "Player";
		bike.AddComponent<WheelCollider>();
		bike.AddComponent<wheelspin>().wheelTransform = Make(name + " wheel").transform;
		return bike;
	}

	/// <summary>
	/// Adds the physics parts shared by menu and race cars; the collider box is 2 by 2 by 4.
	/// </summary>
	static GameObject Car(GameObject car)
	{
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>().size = new Vector3(2, 2, 4);
		return car;
	}

	/// <summary>
	/// Returns four distinct WheelColliders, all on the car object itself, in the order the AI's
	/// array holds them.
	/// </summary>
	static WheelCollider[] Wheels(GameObject car)
	{
		return new WheelCollider[] { car.AddComponent<WheelCollider>(), car.AddComponent<WheelCollider>(), car.AddComponent<WheelCollider>(), car.AddComponent<WheelCollider>() };
	}

	/// <summary>
	/// Every woken level object goes through here so that Activate reaches it; the tag defaults to
	/// Untagged.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged")
	{
		GameObject g = Prefab(name);
		g.tag = tag;
		made.Add(g);
		return g;
	}

	/// <summary>
	/// The initializer runs after the constructor, so the object is built active and then made
	/// inactive. Components added later do not awake until it is made active again.
	/// </summary>
	static GameObject Prefab(string name) { return new GameObject(name) { active = false }; }

	static GameObject Sound(string name)
	{
		GameObject g = Make(name);
		g.AddComponent<AudioSource>();
		return g;
	}

	static Texture Blank() { return new Texture(512, 256); }

	/// <summary>
	/// Wakes objects in the order they were made, and each one's components in the order they were
	/// added. Clearing the list means a second call in a row does nothing.
	/// </summary>
	static void Activate()
	{
		foreach (GameObject g in made)
			g.active = true;
		made.Clear();
	}
}
