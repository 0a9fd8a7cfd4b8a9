/*
 * Drives the ride scene end to end in xUnit tests by sending text commands through Exec and Run,
 * reading game state back as strings through Get, and checking PlayerPrefs, scene names, audio
 * sources and the logged History. StartRide is the usual entry point: it writes the mode and
 * mission prefs before loading City_Day, then optionally waits out the start countdown. WaitFor
 * polls a condition in half-second steps of game time, and Num turns read values into numbers.
 * Prefs and static fields are set before StartRide so the loaded scene starts in the wanted state.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// The ride scene and the rules it rests on. Rides start as the menu leaves them:
/// mode and mission saved, then the theme scene loaded. The menu's first start chose tilt steering.
/// </summary>
public class RideTests : GameFixture
{
	/// <summary>
	/// Pass countdown false to inspect the scene while the counter still shows "3". With true, the
	/// 3.1 s wait lands just past the three-second count, when the start test sees "GO".
	/// </summary>
	void StartRide(int mode, int mission = 1, bool countdown = true)
	{
		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, mode);
		PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo, mission);
		SceneRunner.LoadScene("City_Day");
		if (countdown)
		{
			Exec("wait 3.1");
		}
	}

	double Num(string path)
	{
		// Parsing with the invariant culture keeps "0.5" readable on machines whose culture uses a
		// decimal comma. A non-numeric value throws.
		return double.Parse(Get(path), CultureInfo.InvariantCulture);
	}

	/// <summary>Lets time pass in half seconds until the condition holds or the time is up.</summary>
	bool WaitFor(Func<bool> done, float seconds)
	{
		// The condition is checked before each wait, so a condition that already holds costs no
		// time. With seconds = 30 there are at most 60 waits.
		for (float t = 0; t < seconds && !done(); t += 0.5f)
		{
			Exec("wait 0.5");
		}
		// Checking again after the loop counts a condition that became true during the last wait.
		return done();
	}

	bool Ended(string state)
	{
		return Get("GameManager.CurrentGameState") == state;
	}

	/// <summary>Steers one lane to the right, into the next right-lane car.</summary>
	void CrashIntoTraffic()
	{
		// Full throttle, then a 0.3 s right tilt that is released, moves the bike over one lane.
		// The 30 s wait asserts, so callers can rely on the bike having crashed.
		Exec("input Vertical 1");
		Exec("input Tilt 1");
		Exec("wait 0.3");
		Exec("input Tilt 0");
		Assert.True(WaitFor(() => Get("BikeManager.CurrentBikeState") == "BikeCrashed", 30));
	}

	[Fact]
	public void RideStart_SelectedBikeCountsDownThenControlsAndTrafficStart()
	{
		// The bike choice is saved before the scene loads, so the camera follows the clone of
		// Player_6.
		PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike, 6);
		StartRide(1, 1, false);
		Exec("wait 0.1");
		Assert.Equal("Player_6(Clone)", Get("BikeCamera.target.name"));
		Assert.Contains("scale=(0.5, 0.5, 0.5)", Get("GameManager.PlayerBike_Clone"));
		Assert.Equal("3", Get("Tween_Counting.Text_Count"));
		Assert.Equal("False", Get("HR_GamePlayHandler.gameStarted"));
		// After 3.1 s the countdown has finished, so the controls, gameStarted and the moving
		// state are all switched on.
		Exec("wait 3.1");
		Assert.Equal("GO", Get("Tween_Counting.Text_Count"));
		Assert.StartsWith("active=True", Get("GameManager._BikeControlsUI"));
		Assert.Equal("True", Get("HR_GamePlayHandler.gameStarted"));
		Assert.Equal("BikeMoving", Get("BikeManager.CurrentBikeState"));
	}

	[Theory]
	[InlineData(1, "LevelObj_Missions", "active=True", "active=False")]
	[InlineData(2, "none", "active=False", "active=False")]
	[InlineData(3, "none", "active=False", "active=True")]
	[InlineData(4, "none", "active=False", "active=False")]
	[InlineData(5, "LevelObj_DailyMissions", "active=True", "active=False")]
	public void RideStart_SetsUpTheSavedGameMode(int mode, string missions, string task, string timer)
	{
		StartRide(mode);
		// Finds the active mission list, checking the main list before the daily one, or gives
		// "none" when neither is active.
		string shown = Get("GameManager.LevelObj_Missions").StartsWith("active=True") ? "LevelObj_Missions"
			: Get("GameManager.LevelObj_DailyMissions").StartsWith("active=True") ? "LevelObj_DailyMissions" : "none";
		Assert.Equal(missions, shown);
		Assert.StartsWith(task, Get("PlayAreaManager.Panel_Task"));
		Assert.StartsWith(timer, Get("PlayAreaManager.Panel_Time"));
	}

	[Fact]
	public void Riding_ThrottleRaisesSpeedDistanceScoreAndHighSpeedTime()
	{
		StartRide(4);
		Exec("input Vertical 1");
		Exec("wait 8");
		// After 8 s of full throttle the speed reads 140. The upgrade test expects 155 with saved
		// upgrades.
		Assert.Equal("140", Get("GameManager.SpeedText"));
		Assert.True(Num("GameManager.TravelledDistance") > 0.5);
		Assert.True(Num("GameManager.GameScore") > 200);
		Assert.StartsWith("active=True", Get("PlayAreaManager.Panel_HighSpeed"));
		Assert.True(Num("GameManager.HighSpeedTimeInSec") > 2);
		// Full braking for 4 s brings the speed to 0 and hides the high-speed panel.
		Exec("input Vertical -1");
		Exec("wait 4");
		Assert.Equal("0", Get("GameManager.SpeedText"));
		Assert.StartsWith("active=False", Get("PlayAreaManager.Panel_HighSpeed"));
	}

	[Fact]
	public void Wheelie_ScoresTheShiftBonus()
	{
		// 40 km/h: the one-way traffic's speed, so no near miss adds to the score.
		StartRide(4);
		Exec("input Vertical 0.28");
		// The first 3 s let the speed settle before the baseline is taken.
		Exec("wait 3");
		double before = Num("GameManager.GameScore");
		Exec("wait 2");
		// plain is the score gained in 2 s without a wheelie, the yardstick for the bonus.
		double plain = Num("GameManager.GameScore") - before;
		Exec("click BikeControls.Wheelie_Down");
		before = Num("GameManager.GameScore");
		Exec("wait 2");
		// The same 2 s with a wheelie must gain at least 1.8 times as much. For example, plain =
		// 100 requires at least 180.
		Assert.True(Num("GameManager.GameScore") - before >= 1.8 * plain);
	}

	[Fact]
	public void SavedUpgrades_MakeTheRideBikeStronger()
	{
		// The upgrade string is saved before the ride, so the bike is built with it. It should
		// give handling 55, braking 47 and a top speed of 155 instead of 140.
		PlayerPrefs.SetString("BikeUpgrades1", "321");
		StartRide(4);
		Assert.Equal("55", Get("GameManager._BikeCamera.bikeScript.handling"));
		Assert.Equal("47", Get("GameManager._BikeCamera.bikeScript.braking"));
		Exec("input Vertical 1");
		Exec("wait 8");
		Assert.Equal("155", Get("GameManager.SpeedText"));
	}

	[Fact]
	public void Steering_FollowsTiltOrTheArrowsChosenInPause()
	{
		StartRide(4);
		// Steering starts as tilt, so Horizontal input leaves x at 0. A tilt of -1 for 0.5 s then
		// moves the bike one lane left, to x = -2.25.
		Exec("input Horizontal 1");
		Exec("wait 0.5");
		Assert.Contains("position=(0, 0,", Get("GameManager.PlayerBike_Clone"));
		Exec("input Horizontal 0");
		Exec("input Tilt -1");
		Exec("wait 0.5");
		Assert.Contains("position=(-2.25, 0,", Get("GameManager.PlayerBike_Clone"));
		Exec("input Tilt 0");

		Exec("click GameManager.Call_PauseIn");
		// Choosing arrows in the pause panel shows Brake_R and hides Brake_L.
		Exec("click GameManager.PauseArrowsClick");
		Assert.StartsWith("active=True", Get("GameManager.Brake_R"));
		Assert.StartsWith("active=False", Get("GameManager.Brake_L"));
		Exec("click GameManager.Pause_Out");
		Exec("input Horizontal 1");
		Exec("wait 0.5");
		// Horizontal now steers: from -2.25 the bike is back at x = 0, and the choice is saved as
		// ButtonsType.
		Assert.Contains("position=(0, 0,", Get("GameManager.PlayerBike_Clone"));
		Assert.Equal("ButtonsType", PlayerPrefs.GetString(MyGamePrefs.SteeringMode));
	}

	[Fact]
	public void TimeTrial_TimerCountsDownTakesAddedTimeAndCompletesAtTimeUp()
	{
		StartRide(3);
		// Time trial starts at 100 s. Adding 20 gives 120, so after 1 s the timer reads 01:59.
		Assert.Equal("01:40", Get("GameManager.Text_Timer"));
		Exec("click GameManager.AddTimeToTimer 20");
		Exec("wait 1");
		Assert.Equal("01:59", Get("GameManager.Text_Timer"));
		// The next 119 s run the timer out. In time trial this ends as LevelComplete, not as a
		// failure.
		Exec("wait 119");
		Assert.Equal("Time Up!!", Get("GameManager.Text_MissionState"));
		Assert.Equal("LevelComplete", Get("GameManager.CurrentGameState"));
		Assert.StartsWith("active=True", Get("GameManager.Canvas_LC"));
	}

	[Fact]
	public void RoadTiles_ArePlacedAheadInTurnWithSpecialTilesAndTheSet()
	{
		StartRide(4);
		Exec("input Vertical 1");
		var placed = new System.Collections.Generic.List<string>();
		string tile = Get("GameManager.CurrenTile.name");
		// Each new tile is found by a change of name; this works because no name follows itself in
		// the expected order. The loop stops after 12 tiles, or when no change comes within 10 s.
		while (placed.Count < 12 && WaitFor(() => Get("GameManager.CurrenTile.name") != tile, 10))
		{
			tile = Get("GameManager.CurrenTile.name");
			placed.Add(tile);
			// Tile n sits at z = 100 × n, so the 1st is at 100 and the 12th at 1200.
			Assert.Contains("position=(0, 0, " + (100 * placed.Count) + ")", Get("GameManager.CurrenTile"));
		}
		// The regular tiles cycle, then two special tiles and the three-tile set are placed, then
		// the cycle resumes with Tile_2.
		Assert.Equal("Tile_1 Tile_2 Tile_3 Tile_1 SpecialTile_1 SpecialTile_2 SetTile_1 SetTile_2 SetTile_3 Tile_2 Tile_3 Tile_1",
			string.Join(" ", placed));
		// Only two active objects remain under the Road parent, so tiles left behind are not kept.
		Assert.Equal(2, Array.FindAll(GameObject.FindObjectsOfType<GameObject>(), g => g.transform.parent != null && g.transform.parent.name == "Road").Length);
	}

	[Fact]
	public void NearMisses_CountAndTwoInARowMakeACombo()
	{
		StartRide(4);
		Exec("input Vertical 1");
		// Full throttle for up to 30 s until two near misses. Two in a row give a combo count of
		// 1, shown as "COMBO X2".
		Assert.True(WaitFor(() => Num("GameManager.Count_NearMiss") == 2, 30));
		Assert.Equal("1", Get("GameManager.Count_Combo"));
		Assert.StartsWith("active=True", Get("GameManager.Combo_Panel"));
		Assert.Equal("COMBO X2", Get("GameManager.Text_Combo"));
		Exec("input Vertical -1");
		// After braking and 21 s with no further near misses, the combo panel is hidden and
		// Temp_NearMiss is back to 0.
		Exec("wait 21");
		Assert.StartsWith("active=False", Get("GameManager.Combo_Panel"));
		Assert.Equal("0", Get("GameManager.Temp_NearMiss"));
	}

	Vector3 Car(int i)
	{
		// Reads a pooled car's local position by index. In the two-way test, index 0 is in a left
		// lane and index 1 in a right lane.
		return HR_TrafficPooling.instance.trafficCars[i].transform.localPosition;
	}

	[Fact]
	public void Traffic_WaitsForTheStartThenTwoWayLeftLanesComeTowardsTheBike()
	{
		// The way type is a static field, not a pref, so it is set directly before the load.
		MyGamePrefs.Sel_WayType = 2;
		StartRide(2, 1, false);
		// There is no countdown wait, so 2 s and then 2.5 s into the scene the ride has not
		// started, and car 0 must not have moved.
		Exec("wait 2");
		Vector3 left = Car(0), right = Car(1);
		Assert.True(left.x < 0 && right.x > 0);
		Exec("wait 0.5");
		Assert.Equal(left, Car(0));
		Exec("wait 1.5");
		// At 4 s, past the start, the left car's z has dropped, so it comes towards the bike,
		// while the right car's z has grown.
		Assert.True(Car(0).z < left.z && Car(1).z > right.z);
		Assert.StartsWith("active=True", Get("PlayAreaManager.Panel_OppSide"));
	}

	[Theory]
	[InlineData(2, "GameManager.Count_NearMiss", 5)]
	[InlineData(3, "GameManager.Count_Combo", 2)]
	public void Missions_CompleteWhenTheirTargetIsReached(int mission, string count, int target)
	{
		StartRide(1, mission);
		Exec("input Vertical 1");
		Assert.True(WaitFor(() => Ended("LevelComplete"), 60));
		// The count equals the target exactly, so the mission completes on the event that reaches
		// it.
		Assert.Equal(target, Num(count));
		Assert.Equal("Mission Complete", Get("GameManager.Text_MissionState"));
	}

	[Fact]
	public void MissionTargets_AreTheOnesTheMenuTaskTextsName()
	{
		// The task texts are read while the menu is still loaded, before StartRide replaces it.
		string[] tasks = MenuManager.myScript.Task1Strings;
		StartRide(1, 1, false);
		GameObject[] missions = GameManager.myScript.LevelObj_Missions.GetComponent<LevelManager>().LevelObjs;
		Assert.Equal(40, tasks.Length);
		Assert.Equal(tasks.Length, missions.Length);
		for (int i = 0; i < missions.Length; i++)
		{
			Level_Info mission = missions[i].GetComponent<Level_Info>();
			Assert.Equal(tasks[i], mission.ms_Task);
			// A mission with target score 2000 and no near-miss or combo target gives 2000 + 0 +
			// 0. The check then looks for " 2000 ", as in "Score 2000 points".
			Assert.Contains(" " + (mission.mi_TargetScore + mission.mi_TargetNearMiss + mission.mi_TargetCombo) + " ", tasks[i]);
		}
	}

	[Fact]
	public void FullRide_FromTheMenuCompletesMissionOnePaysAndUnlocksTheNext()
	{
		Exec("click MenuManager.Check_ModeNext");
		Exec("click MenuManager.BtnAct_Play");
		Exec("click MenuManager.BtnAct_NextUpgrade");
		// The three menu clicks pick the mode and go through play and the upgrade page. The 3.2 s
		// wait lets City_Day load.
		Exec("wait 3.2");
		Assert.Equal("City_Day", SceneRunner.ActiveScene);
		Assert.Equal("Score 2000 points", Get("PlayAreaManager.Text_Task"));
		Exec("input Vertical 1");
		Exec("wait 5");
		Assert.True(Num("GameManager.GameScore") > 0 && Num("GameManager.TravelledDistance") > 0);
		Assert.True(WaitFor(() => Ended("LevelComplete"), 60));
		Assert.True(Num("GameManager.GameScore") >= 2000);
		Exec("wait 5");
		Assert.Equal("YES", Get("ScoreManager.Text_MissionAcc"));
		// A first clear of the mission reads "YES" and pays 250 mission coins.
		Assert.Equal("250", Get("ScoreManager.CoinsMA"));
		// The saved balance is 100 above this ride's payout, the balance the run began with.
		Assert.Equal(100 + (int)Num("ScoreManager.Coins_Total"), PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
		Assert.Equal(Get("ScoreManager.Coins_Total"), Get("ScoreManager.Text_TotalCoins"));
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
		// The mission's high score is saved under a key that ends in the mission number.
		Assert.Equal((int)Num("GameManager.GameScore"), PlayerPrefs.GetInt("MissionHS1"));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.PlayedCount));
		Assert.Contains("[analytics] page LevelComplete", History);
		// The leaderboard receives the saved coin total, not the ride score.
		Assert.Contains("[play games] score pushed to leaderboard: " + PlayerPrefs.GetInt(MyGamePrefs.Total_Coins), History);
		Exec("click GameManager.Call_Next");
		Exec("wait 0.1");
		Assert.Equal("Menu_MR", SceneRunner.ActiveScene);
		Assert.Equal("Mission 2", Get("MenuManager.Text_MissionNo"));
	}

	[Fact]
	public void Replay_OfAnOlderMissionPaysTheReplayBonus()
	{
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 5);
		StartRide(1, 2);
		Exec("input Vertical 1");
		Assert.True(WaitFor(() => Ended("LevelComplete"), 60));
		// Replaying a mission below the unlocked count reads "OK" and pays 50 instead of 250, and
		// the unlocked count stays at 5.
		Assert.Equal("OK", Get("ScoreManager.Text_MissionAcc"));
		Assert.Equal("50", Get("ScoreManager.CoinsMA"));
		Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
	}

	[Fact]
	public void DailyMission_ReplayOfAClearedOneUnlocksNoOther()
	{
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_DailyMissions, 2);
		StartRide(5, 1);
		Exec("input Vertical 1");
		Assert.True(WaitFor(() => Ended("LevelComplete"), 60));
		// Clearing daily mission 1 with two already unlocked leaves the count at 2.
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_DailyMissions));
	}

	[Fact]
	public void ClearingMissionTwo_UnlocksEndlessAndOnTheThirdPlayAsksForARating()
	{
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 2);
		// PlayedCount starts at 2, so this completion makes the third play, which brings up the
		// rating popup 3 s after completion.
		PlayerPrefs.SetInt(MyGamePrefs.PlayedCount, 2);
		StartRide(1, 2);
		Exec("input Vertical 1");
		Assert.True(WaitFor(() => Ended("LevelComplete"), 60));
		// Prefs store these unlocks as the strings "true" and "false". Clearing mission 2 opens
		// Endless but not Time Trial.
		Assert.Equal("true", PlayerPrefs.GetString(MyGamePrefs.EndlessStatus));
		Assert.Equal("false", PlayerPrefs.GetString(MyGamePrefs.TimeTrailStatus));
		Exec("wait 3");
		Assert.StartsWith("active=True", Get("GameManager.ratePopuNew"));
		Assert.Contains("Text_RateMessage: Enjoying the ride?", Exec("show"));
	}

	[Fact]
	public void LevelFail_TimedMissionFailsAtTimeUpWithFailScreenAndMusic()
	{
		StartRide(1, 4);
		// Mission 4 has an 80 s timer. Waiting 81 s runs it out, and the mission fails.
		Assert.Equal("01:20", Get("GameManager.Text_Timer"));
		Exec("wait 81");
		Assert.Equal("Time Up!!", Get("GameManager.Text_MissionState"));
		Assert.Equal("LevelFail", Get("GameManager.CurrentGameState"));
		Assert.StartsWith("active=True", Get("GameManager.Panel_LF"));
		Assert.StartsWith("active=True", Get("GameManager.Btn_Panel_LF"));
		Assert.True(SoundsManager.myScript.Sound_LF.GetComponent<AudioSource>().isPlaying);
		Exec("wait 1.1");
		Assert.Contains("[analytics] page LevelFail", History);
		// A failed ride leaves PlayedCount at 0, while a completed ride adds to it.
		Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.PlayedCount));
		Exec("click GameManager.Call_LevelFailHome");
		Exec("wait 0.1");
		Assert.Equal("Menu_MR", SceneRunner.ActiveScene);
	}

	[Fact]
	public void Pause_FreezesTheRideResumeGoesOnRetryReloadsHomeGoesToTheMenu()
	{
		StartRide(4);
		Exec("input Vertical 1");
		Exec("wait 1");
		Exec("click GameManager.Call_PauseIn");
		Assert.StartsWith("active=True", Get("GameManager.Panel_Pause"));
		Assert.StartsWith("active=False", Get("GameManager.arrowsTickIcon"));
		string position = Get("GameManager.PlayerBike_Clone");
		Exec("wait 2");
		// While paused, 2 s of waiting leave the bike exactly where it was.
		Assert.Equal(position, Get("GameManager.PlayerBike_Clone"));
		Exec("click GameManager.Pause_Out");
		Assert.NotEqual(position, Get("GameManager.PlayerBike_Clone"));
		Assert.StartsWith("active=False", Get("GameManager.Panel_Pause"));

		Exec("click GameManager.Call_Retry");
		Exec("wait 0.1");
		Assert.Equal("City_Day", SceneRunner.ActiveScene);
		// Retry reloads the same scene, and the countdown starts again from "3".
		Assert.Equal("3", Get("Tween_Counting.Text_Count"));
		Exec("click GameManager.Call_PauseIn");
		Exec("click GameManager.Call_PauseHome");
		Exec("wait 0.1");
		Assert.Equal("Menu_MR", SceneRunner.ActiveScene);
		// Leaving from pause must leave the time scale back at 1 in the menu.
		Assert.Equal(1f, Time.timeScale);

		// Mission select from the pause panel goes back to the menu that holds the mission list.
		StartRide(4, 1, false);
		Exec("click GameManager.Call_PauseIn");
		Exec("click GameManager.DummyHome");
		Exec("wait 0.1");
		Assert.Equal("Menu_MR", SceneRunner.ActiveScene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PoliceChase_TooSlowIsBusted()
	{
		StartRide(1, 7);
		// With no throttle, the bike stays idle after the chase is triggered.
		Exec("trigger PoliceChaseHandler");
		Exec("wait 1.6");
		Assert.StartsWith("active=True", Get("PoliceChaseHandler.mg_PoliceVehicle"));
		Assert.Equal("True", Get("PoliceCarBehaviour.mb_RotateWheels"));
		Assert.Equal("BikeIdle", Get("BikeManager.CurrentBikeState"));
		Exec("wait 2");
		Assert.Equal("Busted", Get("GameManager.Text_MissionState"));
		Assert.Equal("False", Get("PoliceCarBehaviour.mb_RotateWheels"));
		Vector3 police = PoliceChaseHandler.myScript.mg_PoliceVehicle.transform.position;
		Vector3 bike = GameManager.myScript.PlayerBike_Clone.transform.position;
		// When busted, the police car stops to the right of the bike, about 5 units ahead in z
		// (within 0.5).
		Assert.True(police.x > bike.x && Math.Abs(police.z - bike.z - 5) < 0.5f, police + " " + bike);
		Exec("wait 2");
		Assert.StartsWith("active=True", Get("GameManager.Panel_LF"));
	}

	[Fact]
	public void PoliceChase_FastEnoughEscapes()
	{
		StartRide(1, 7);
		// A 0.7 throttle held for 4 s before the trigger is enough to escape: 1.2 s later the
		// police car is inactive.
		Exec("input Vertical 0.7");
		Exec("wait 4");
		Exec("trigger PoliceChaseHandler");
		Exec("wait 1.2");
		Assert.StartsWith("active=False", Get("PoliceChaseHandler.mg_PoliceVehicle"));
		Assert.True(WaitFor(() => Ended("LevelComplete"), 30));
		Assert.Contains("---- YOU ESCAPED", History);
	}

	[Fact]
	public void PoliceChase_EscapeWithinTimeCompletesWhenTheTimerRunsOut()
	{
		StartRide(1, 10);
		// Mission 10 has a 30 s timer. The 4 s and 27 s waits add up to 31 s, past time up, so the
		// mission completes on the timer.
		Assert.Equal("00:30", Get("GameManager.Text_Timer"));
		Exec("input Vertical 0.7");
		Exec("wait 4");
		Exec("trigger PoliceChaseHandler");
		Exec("wait 27");
		Assert.Equal("LevelComplete", Get("GameManager.CurrentGameState"));
		Assert.True(Num("GameManager.GameScore") < 8000);
	}

	[Theory]
	[InlineData(1, "LevelFail")]
	[InlineData(2, "LevelComplete")]
	public void RevivePanel_CountdownEndsTheRun(int mode, string end)
	{
		StartRide(mode);
		CrashIntoTraffic();
		// A crash opens the revive canvas and stops the gameplay flag.
		Assert.Equal("enabled=True active=True", Get("WatchVideoToResumePanal._canvas"));
		Assert.Equal("False", Get("HR_GamePlayHandler.gameStarted"));
		Exec("wait 1");
		Assert.Equal("4", Get("WatchVideoToResumePanal.countDownText"));
		// The countdown reads 4 after 1 s. By 3 s the canvas is disabled while its object stays
		// active, and the run has ended: mode 1 fails, mode 2 completes.
		Exec("wait 2");
		Assert.Equal("enabled=False active=True", Get("WatchVideoToResumePanal._canvas"));
		Assert.Equal(end, Get("GameManager.CurrentGameState"));
	}

	[Fact]
	public void RevivePanel_WatchingAVideoResumesTheRide()
	{
		StartRide(2);
		CrashIntoTraffic();
		Exec("wait 1");
		Exec("click WatchVideoToResumePanal.Watch");
		Assert.Equal("enabled=False active=True", Get("WatchVideoToResumePanal._canvas"));
		Exec("wait 1");
		Assert.Equal("BikeMoving", Get("BikeManager.CurrentBikeState"));
		// Watching the video puts the bike back at x = 0, moving again.
		Assert.Contains("position=(0, 0,", Get("GameManager.PlayerBike_Clone"));
		Assert.True(Num("GameManager._BikeCamera.bikeScript.speed") > 0);
		Exec("wait 9");
		Assert.Equal("True", Get("HR_GamePlayHandler.gameStarted"));
		Assert.Equal("GamePlay", Get("GameManager.CurrentGameState"));
		// A second crash counts down from the start again.
		CrashIntoTraffic();
		Exec("wait 1");
		Assert.Equal("4", Get("WatchVideoToResumePanal.countDownText"));
	}

	[Fact]
	public void DoubleReward_PaysTheLevelCoinsAgain()
	{
		StartRide(2);
		CrashIntoTraffic();
		// The 3 s wait lets the revive countdown end, so the level-complete screen shows the
		// double reward button.
		Exec("wait 3");
		Assert.StartsWith("active=True", Get("Tween_LC.Btn_Doublereward"));
		int coins = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins);
		int paid = (int)Num("ScoreManager.Coins_Total");
		Assert.True(paid > 0);
		Exec("click Tween_LC.Btn_DoubleRewardClick");
		// Double reward adds the ride's coins to the saved balance again right away.
		Assert.Equal(coins + paid, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
		Exec("wait 1.1");
		// After 1.1 s the shown total is twice the payout and the button is hidden.
		Assert.Equal("" + 2 * paid, Get("ScoreManager.Text_TotalCoins"));
		Assert.StartsWith("active=False", Get("Tween_LC.Btn_Doublereward"));
		Assert.Equal("" + (coins + paid), Get("ScoreManager.Total_lc_Coins"));
		Exec("click GameManager.Call_Home");
		Exec("wait 0.1");
		Assert.Equal("Menu_MR", SceneRunner.ActiveScene);
	}

	[Fact]
	public void Music_FadesFromMenuToRideToResults()
	{
		StartRide(2);
		AudioSource menu = SoundsManager.myScript.Sound_Menu.GetComponent<AudioSource>();
		AudioSource ride = SoundsManager.myScript.Sound_PlayBg.GetComponent<AudioSource>();
		// During the ride, the ride music plays at full volume and the menu music is silent and
		// stopped.
		Assert.True(ride.isPlaying && ride.volume == 1 && menu.volume == 0 && !menu.isPlaying);
		CrashIntoTraffic();
		Exec("wait 4");
		Assert.True(SoundsManager.myScript.Sound_LC.GetComponent<AudioSource>().isPlaying);
		// The results music takes over, and the ride music is stopped at volume 0.
		Assert.True(ride.volume == 0 && !ride.isPlaying);
		Run("click GameManager.Call_Home", "wait 0.1");
		Assert.True(menu.isPlaying && menu.volume == 1);
		Assert.False(SoundsManager.myScript.Sound_LC.GetComponent<AudioSource>().isPlaying);
		// Home from pause leaves the ride music running until the menu stops it.
		StartRide(2);
		Run("click GameManager.Call_PauseIn", "click GameManager.Call_PauseHome", "wait 0.1");
		// Home from pause leaves the menu music playing and the ride music stopped.
		Assert.True(menu.isPlaying && !ride.isPlaying);
	}

	[Fact]
	public void SoundOff_MutesTheRide()
	{
		// Sound is switched off by the "Off" string under GameSounds, saved before the ride.
		PlayerPrefs.SetString("GameSounds", "Off");
		StartRide(2);
		Assert.True(AudioListener.pause);
		Assert.Equal(0f, AudioListener.volume);
		Run("click GameManager.Call_PauseIn", "click GameManager.Pause_Out");
		// Pausing and resuming keeps the listener paused at volume 0.
		Assert.True(AudioListener.pause);
		Assert.Equal(0f, AudioListener.volume);
	}
}
