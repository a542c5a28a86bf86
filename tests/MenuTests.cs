/*
 * Exercises the main menu, its background cars, a timed destroy helper and the bike-select road.
 * Each test builds a level, taps screen points and steps frames of 0.125 s each through
 * GameTest.Run, so 8 frames make one second. Results are read from PlayerPrefs flags, audio state,
 * what GUI recorded as drawn and the objects left in PlayerLoop.scene.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Menu_plays_music_and_its_buttons_work()
	{
		Levels.Menu();
		Run();
		MainUi menu = Find<MainUi>();
		Assert.True(menu.objsound_.audio.isPlaying && menu.spark_.audio.isPlaying);
		// The first tap opens a link and the second opens the quit dialog. That dialog's first
		// button raises exitno and closes it, and its second button asks the application to quit.
		Tap(815, 745);
		Assert.StartsWith("https://", Application.openedURL);
		Tap(510, 745);
		Run();
		Assert.True(Drawn(menu.quit_));
		Tap(434, 674);
		Assert.Equal(1, Pref("exitno"));
		Run();
		Assert.False(Drawn(menu.quit_));
		Assert.False(Application.quitRequested);
		Tap(510, 745);
		Tap(203, 674);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void Sound_button_turns_sound_off_and_on()
	{
		Levels.Menu();
		Run();
		MainUi menu = Find<MainUi>();
		// A Sound pref of 1 means muted. Setting it back to 0 restarts both audio sources.
		Tap(65, 600);
		Assert.Equal(1, Pref("Sound"));
		Assert.False(menu.objsound_.audio.isPlaying);
		Tap(65, 600);
		Assert.Equal(0, Pref("Sound"));
		Assert.True(menu.objsound_.audio.isPlaying && menu.audio.isPlaying);
	}

	[Fact]
	public void Play_hides_the_menu_ads_fills_the_bar_and_loads_level_1_after_6_s()
	{
		Levels.Menu();
		Run();
		Assert.Equal("banner native", Visible());
		Screen.width = 1920;
		Screen.height = 1080;
		// The layout point (1125, 745) scaled for a 1920 by 1080 screen. After 48 frames, which is
		// 6 s, the bar group has width and no level is loaded yet; the 49th frame loads level 1.
		Tap(1125 * 1.5f, 745 * 1.35f);
		Assert.Equal(1, Pref("playbtn"));
		Run(47);
		Assert.Equal("", Visible());
		Assert.True(GUI.drawn.Where(item => item.kind == "Group").ElementAt(1).rect.width > 0);
		Assert.Equal(-1, Application.loadedLevel);
		Run();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Help_panel_raises_help_and_its_back_button_closes_it()
	{
		Levels.Menu();
		Run();
		MainUi menu = Find<MainUi>();
		// Nothing in the menu opens the panel: set as a button of its own would.
		typeof(MainUi).GetField("help_bool", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(menu, true);
		Run();
		Assert.True(Drawn(menu.hp));
		Assert.Equal(1, Pref("help"));
		Assert.Equal(1, Pref("helpb"));
		Tap(1215, 45);
		Run();
		Assert.False(Drawn(menu.hp));
		Assert.True(Drawn(menu.mainbgbar));
	}

	[Fact]
	public void Menu_spawns_a_car_every_time_s_in_turn_from_index_1()
	{
		Levels.Menu();
		// 56 frames are 7 s and leave three cars; the 57th frame adds a fourth, in the order 1, 2,
		// 0, 1.
		Run(56);
		Assert.Equal(3, PlayerLoop.scene.Count(g => g.name.EndsWith("(Clone)")));
		Run();
		Assert.Equal(new[] { "Car1(Clone)", "Car2(Clone)", "Car0(Clone)", "Car1(Clone)" }, PlayerLoop.scene.Where(g => g.name.EndsWith("(Clone)")).Select(g => g.name));
	}

	[Fact]
	public void Menu_car_has_torque_only_below_120_kmh()
	{
		Levels.Menu();
		Run(10);
		Opponent_AI_Main car = Find<Opponent_AI_Main>();
		Assert.Equal(50, car.wheels_[0].motorTorque);
		// 34 m/s is 122.4 km/h, which is above the 120 km/h limit, so the next frame drops the
		// torque to 0.
		car.rigidbody.velocity = new Vector3(0, 0, 34);
		Run();
		Assert.Equal(0, car.wheels_[1].motorTorque);
	}

	[Fact]
	public void Menu_car_changes_to_the_free_side()
	{
		Levels.Menu();
		Run(9);
		// The walls stand at z 30 and x -10 and 3, which leaves the wider gap on the negative
		// side.
		Wall(-10);
		Wall(3);
		Opponent_AI_Main car = Find<Opponent_AI_Main>();
		Run(8);
		Assert.True(car.transform.position.x < -0.1f);
	}

	[Fact]
	public void Menu_car_on_its_lane_keeps_its_wheels_straight()
	{
		Levels.Menu();
		Run(10);
		Assert.Equal(0, Find<Opponent_AI_Main>().w_l.localEulerAngles.y);
	}

	static void Wall(float x)
	{
		GameObject wall = new GameObject("Wall");
		wall.transform.position = new Vector3(x, 1, 30);
		wall.AddComponent<Collider>().size = new Vector3(1, 4, 10);
	}

	[Fact]
	public void Timed_object_is_gone_after_destroyTime()
	{
		GameObject timed = new GameObject("Timed");
		timed.AddComponent<destroyThisTimed>().destroyTime = 1;
		// A destroyTime of 1 equals 8 frames: the object is still present after them and gone
		// after the 9th.
		Run(8);
		Assert.True(timed);
		Run();
		Assert.False(timed);
	}

	[Fact]
	public void Bike_select_road_scrolls_and_wraps()
	{
		Levels.BikeSelect();
		RoadScript_BikeSelect road = Find<RoadScript_BikeSelect>();
		Run();
		Assert.Equal(-7.5f, road.road_[0].transform.position.x);
		Assert.Equal(395.26935f, road.road_[1].transform.position.x, 3);
		road.road_[1].transform.position = new Vector3(-50, 0, 0);
		// The moved segment makes road_[0] wrap to 352.76935. That is 402.76935 past -50, the same
		// gap that lies between -7.5 and 395.26935.
		Run();
		Assert.Equal(0, road.i);
		Assert.Equal(352.76935f, road.road_[0].transform.position.x);
	}
}
