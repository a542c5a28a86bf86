/*
 * Runs the race level and checks bike choice, pause and game-over popups, cameras, road recycling,
 * traffic and score reporting. Race builds the level, keeps its GameControl and steps one frame.
 * Each test then taps, presses keys or sends messages such as GameOver and OnCollisionEnter.
 * Results are read from PlayerPrefs flags, Time.timeScale, drawn labels and the scripts' fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	GameControl game;

	void Race()
	{
		Levels.Race();
		game = Find<GameControl>();
		Run();
	}

	[Fact]
	public void Race_starts_with_the_chosen_bike_and_pauses()
	{
		PlayerPrefs.SetInt("Bike_Num", 1);
		PlayerPrefs.SetInt("Cash", 250);
		Race();
		Assert.True(game.bikes_[1].active);
		Assert.False(game.bikes_[0].active);
		Assert.Same(game.bikes_[1].transform, game.cam_.target);
		Assert.True(game.objsound_.audio.isPlaying);
		Assert.Equal(1, Pref("hideall"));
		Assert.Equal(new[] { "250" }, Labels());
		// Pause stops time and raises gameplay, and Escape resumes. With gameplay reset to 0,
		// pausing again by Escape raises it anew, and the button at (178, 674) resumes.
		Tap(1237, 62);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Pref("gameplay"));
		Press(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetInt("gameplay", 0);
		Press(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Pref("gameplay"));
		Tap(178, 674);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(false, 498, 0)]
	[InlineData(false, 344, 2)]
	[InlineData(true, 472, 2)]
	[InlineData(true, 203, 0)]
	public void Popup_buttons_load_their_level_half_a_second_later(bool over, float x, int level)
	{
		Race();
		if (over)
			game.GameOver();
		else
			Tap(1237, 62);
		// The tap frame plus 3 more make 0.5 s, and the object is still there; on the next frame
		// it is destroyed and the level is loaded.
		Tap(x, 674);
		Run(3);
		Assert.True(game);
		Run();
		Assert.False(game);
		Assert.Equal(level, Application.loadedLevel);
	}

	[Fact]
	public void Game_over_shows_high_score_and_distance_and_raises_gameplay_once()
	{
		PlayerPrefs.SetFloat("HighScore", 42);
		Race();
		// With the bike at z 3000, the distance label is expected to read 15 km.
		game.bikes_[0].transform.position = new Vector3(0, 0, 3000);
		game.gameObject.SendMessage("GameOver");
		Run();
		Assert.Equal(new[] { "42 km", "15 km" }, Labels());
		Assert.Equal(1, Pref("gameplay"));
		// Gameplay is raised once per game over, so after it is reset, Escape only resumes time.
		PlayerPrefs.SetInt("gameplay", 0);
		Press(KeyCode.Escape);
		Assert.Equal(0, Pref("gameplay"));
		Assert.Equal(1, Time.timeScale);
		GUI.drawn.Clear();
		game.LeaderBoard_PopUp();
		Assert.True(Drawn(game.lb_tex));
		Assert.Equal(new[] { "42 km" }, Labels());
		Assert.Equal(2, GUI.drawn.Count(item => item.kind == "Button"));
	}

	[Fact]
	public void Cameras_ease_to_their_place_by_the_bike_and_look_at_it()
	{
		PlayerPrefs.SetInt("Bike_Num", 1);
		Race();
		// 60 frames, which is 7.5 s, let the cameras settle: the main one at (0, 3, 7) turned 180
		// degrees, and the second at (0, 5, -4).
		Run(60);
		Transform bike = game.bikes_[1].transform, cam = game.cam_.transform;
		SmoothFollow_Cam2 cam2 = Find<SmoothFollow_Cam2>();
		Assert.Same(bike, cam2.target);
		Assert.Equal(new[] { 0f, 3, 7, 180 }, new[] { cam.position.x, cam.position.y, cam.position.z, cam.eulerAngles.y }.Select(v => (float)System.Math.Round(v, 2)));
		Assert.Equal(new[] { 0f, 5, -4, 0 }, new[] { cam2.transform.position.x, cam2.transform.position.y, cam2.transform.position.z, cam2.transform.eulerAngles.y }.Select(v => (float)System.Math.Round(v, 2)));
		Assert.True(cam.gameObject.GetComponent<AudioListener>().enabled);
	}

	[Fact]
	public void Sound_off_turns_the_camera_listener_off()
	{
		PlayerPrefs.SetInt("Sound", 1);
		Race();
		Assert.False(game.cam_.gameObject.GetComponent<AudioListener>().enabled);
		Assert.False(game.objsound_.audio.isPlaying);
	}

	[Fact]
	public void Road_segment_jumps_ahead_wrapping_and_mountains_keep_their_distance()
	{
		Race();
		RoadInfinite road = Find<RoadInfinite>();
		Transform bike = game.bikes_[0].transform;
		// At z 2300, road_[0] jumps to 3992, and at z 4300, road_[1] jumps to 5988, so each jump
		// is 1996. The mountains stay 800 ahead of the bike.
		bike.position = new Vector3(0, 0, 2300);
		Run(2);
		Assert.Equal(0, road.i);
		Assert.Equal(3992, road.road_[0].transform.position.z);
		bike.position = new Vector3(0, 0, 4300);
		Run(2);
		Assert.Equal(1, road.i);
		Assert.Equal(5988, road.road_[1].transform.position.z);
		Assert.Equal(5100, Find<Mountains_Distance>().transform.position.z);
	}

	[Fact]
	public void Traffic_drives_below_40_kmh_and_brakes_at_game_over()
	{
		Race();
		Opponent_AI car = Find<Opponent_AI>();
		Assert.Same(game, car.game_control);
		Assert.Equal(40, car.wheels_[1].motorTorque);
		Assert.True(car.audio.isPlaying);
		// 12 m/s is 43.2 km/h, which is above 40, so the torque is cut. Game over then brakes
		// every wheel at 100 and stops the engine sound.
		car.rigidbody.velocity = new Vector3(0, 0, 12);
		Run();
		Assert.Equal(0, car.wheels_[0].motorTorque);
		game.GameOver();
		Run();
		Assert.All(car.wheels_, wheel => Assert.Equal(100, wheel.brakeTorque));
		Assert.False(car.audio.isPlaying);
	}

	[Fact]
	public void Traffic_hit_by_the_player_stops_and_is_over_a_second_later()
	{
		Race();
		Opponent_AI car = Find<Opponent_AI>();
		car.rigidbody.velocity = new Vector3(0, 0, 10);
		// A hit by the bike zeroes the velocity at once, and game_over follows after 8 frames, or
		// 1 s.
		car.gameObject.SendMessage("OnCollisionEnter", new Collision(game.bikes_[0]));
		Assert.Equal(0, car.rigidbody.velocity.magnitude);
		Run(7);
		Assert.False(car.game_over);
		Run();
		Assert.True(car.game_over);
	}

	[Theory]
	[InlineData("OnCollisionEnter")]
	[InlineData("OnTriggerEnter")]
	public void Third_bullet_explodes_traffic(string message)
	{
		Race();
		Opponent_AI car = Find<Opponent_AI>();
		GameObject bullet = new GameObject("Bullet") { tag = "Bullet" };
		// The third hit sets dest_ and spawns the explosion. The tag becomes CarDestroy on the 7th
		// frame after that.
		object hit = message == "OnTriggerEnter" ? (object)bullet.AddComponent<Collider>() : new Collision(bullet);
		car.gameObject.SendMessage(message, hit);
		car.gameObject.SendMessage(message, hit);
		Assert.False(car.dest_);
		car.gameObject.SendMessage(message, hit);
		Assert.True(car.dest_);
		Assert.Contains(PlayerLoop.scene, g => g.name == "Explosion(Clone)");
		Run(6);
		Assert.Equal("Untagged", car.gameObject.tag);
		Run();
		Assert.Equal("CarDestroy", car.gameObject.tag);
	}

	[Fact]
	public void Wheel_turns_by_its_rpm()
	{
		Race();
		// 60 rpm is 360 degrees a second, so one 0.125 s frame turns the wheel 45 degrees, which
		// reads back as 315.
		game.bikes_[0].GetComponent<WheelCollider>().rpm = 60;
		Run();
		Assert.Equal(315, game.bikes_[0].GetComponent<wheelspin>().wheelTransform.eulerAngles.z, 2);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(2, 0)]
	public void High_score_goes_to_the_leaderboard_only_with_GooglePlay_1(int googlePlay, int reports)
	{
		// The score of 15.7 is expected to be reported as 15, and only with GooglePlay at 1.
		PlayerPrefs.SetFloat("HighScore", 15.7f);
		PlayerPrefs.SetInt("GooglePlay", googlePlay);
		Race();
		game.gameObject.SendMessage("Score");
		Assert.Equal(reports, Social.reports.Count);
		Assert.All(Social.reports, report => Assert.Equal(15, report.Value));
	}
}
