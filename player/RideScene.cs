using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a ride scene; the host registers it under each of the twelve names of
/// MyGamePrefs.ThemeNames. Art is left to the placeholder filler; everything the scripts read is set here.
/// </summary>
public static class RideScene
{
	public static void Build()
	{
		var gm = Add<GameManager>("GameManager");
		var hud = Obj("PlayArea");
		var pam = Add<PlayAreaManager>("PlayAreaManager");
		pam.Panel_PlayArea = hud;
		pam.Panel_Task = Obj("Panel_Task", hud, false);
		pam.Text_Task = Add<Text>("Text_Task", pam.Panel_Task);
		pam.Panel_OppSide = Obj("Panel_OppSide", hud, false);
		pam.Panel_Time = Obj("Panel_Time", hud, false);
		pam.Panel_HighSpeed = Obj("Panel_HighSpeed", hud, false);
		gm.Text_Timer = Add<Text>("Text_Timer", pam.Panel_Time);
		gm.HighSpeedText = Add<Text>("HighSpeedText", pam.Panel_HighSpeed);
		gm.SpeedText = Add<Text>("SpeedText", hud);
		gm.DistanceTraveledText = Add<Text>("DistanceTraveledText", hud);
		gm.ScoreText = Add<Text>("ScoreText", hud);
		gm.Combo_Panel = Obj("Combo_Panel", hud, false);
		gm.Text_Combo = Add<Text>("Text_Combo", gm.Combo_Panel);
		gm.Combo_Bar = Add<Image>("Combo_Bar", gm.Combo_Panel).gameObject;
		gm.Text_MissionState = Add<Text>("Text_MissionState");

		// Controls: GameManager hides them until the countdown ends.
		gm._BikeControlsUI = Obj("BikeControlsUI");
		gm.steerBtns = new GameObject[] { Obj("Btn_SteerLeft", gm._BikeControlsUI), Obj("Btn_SteerRight", gm._BikeControlsUI) };
		gm.Brake_R = Obj("Brake_R", gm._BikeControlsUI);
		gm.Brake_L = Obj("Brake_L", gm._BikeControlsUI);
		Add<BikeControls>("BikeControls").Text_Score = gm.ScoreText;

		gm.Panel_Pause = Obj("Panel_Pause", null, false);
		gm.Panel_Pause.AddComponent<Tween_Pause>();
		gm.arrowsTickIcon = Obj("ArrowsTick", gm.Panel_Pause);
		gm.tiltTickIcon = Obj("TiltTick", gm.Panel_Pause);

		// Result screen: its texts count up when it comes in.
		gm.Canvas_LC = Obj("Canvas_LC", null, false);
		gm.BtnPanel_LC = Obj("BtnPanel_LC", gm.Canvas_LC, false);
		gm.Btn_Panel_LF = Obj("Btn_Panel_LF", gm.Canvas_LC, false);
		gm.Panel_LF = Obj("Panel_LF", gm.Canvas_LC, false);
		Add<Text>("Title_LC", gm.BtnPanel_LC).text = "LEVEL COMPLETE";
		Add<Text>("Title_LF", gm.Panel_LF).text = "LEVEL FAILED";
		var sm = Add<ScoreManager>("ScoreManager");
		foreach (var f in typeof(ScoreManager).GetFields())
		{
			if (f.FieldType == typeof(Text))
			{
				f.SetValue(sm, Add<Text>(f.Name, gm.Canvas_LC));
			}
		}
		gm.ratePopuNew = Obj("RatePopup", null, false);
		Add<Text>("Text_RateMessage", gm.ratePopuNew).text = "Enjoying the ride? Please rate the game.";
				Add<Tween_LC>("Tween_LC").Btn_Doublereward = Obj("Btn_Doublereward", gm.Canvas_LC, false);
		var counting = Add<Tween_Counting>("Tween_Counting");
		counting.Text_Count = Add<Text>("Text_Count", counting.gameObject);

		var revive = Obj("WatchVideoToResumePanal");
		revive.AddComponent<Canvas>();
		gm.WatchVideoToResumePanal = revive.AddComponent<WatchVideoToResumePanal>();
		gm.WatchVideoToResumePanal.fillImage = Add<Image>("fillImage", revive);
		gm.WatchVideoToResumePanal.countDownText = Add<Text>("countDownText", revive);

		// Bikes: prefabs kept under an inactive holder, so only the ride's clone drives.
		gm._BikeCamera = Add<BikeCamera>("BikeCamera");
		Add<BikeManager>("BikeManager");
		gm.PlayerRefObj = Obj("PlayerSpawn");
		var prefabs = Obj("BikePrefabs", null, false);
		gm.NewPlayerBikes = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			var bike = Obj("Player_" + (i + 1), prefabs);
			bike.tag = "Player";
			bike.AddComponent<Collider>();
			var control = bike.AddComponent<BikeControl>();
			// The garage's base values.
			control.power = GameData.Power(i);
			control.handling = GameData.Handling(i);
			control.braking = GameData.Braking(i);
			gm.NewPlayerBikes[i] = bike;
		}

		// Road: a start tile, a pool of three, two special tiles and a set of three (open, middle, close).
		var road = Obj("Road");
		gm.CurrenTile = Obj("Tile_Start", road);
		gm.DesignTiles = Objs("Tile_", 3, road, false);
		gm.SpecialDesignTiles = Objs("SpecialTile_", 2, road, false);
		gm.SpecificDesignSetTiles = Objs("SetTile_", 3, road, false);
		gm.PositionDiff = 100;
		gm.SpecialTileInterval = 4;
		gm.SpecialSetTileInterval = 6;
		gm.TempCount_LoopTimes = 1;
		gm.AI_Objects = Objs("AI_", 2, null, false);

		Add<HR_GamePlayHandler>("HR_GamePlayHandler");
		var traffic = Add<HR_TrafficPooling>("HR_TrafficPooling");
		traffic.trafficCars = Objs("TrafficCar_", 6, traffic.gameObject, true);

		gm.LevelObj_Missions = Missions("LevelObj_Missions", 40, true);
		gm.LevelObj_DailyMissions = Missions("LevelObj_DailyMissions", 30, false);
	}

	/// <summary>
	/// Mission n has the targets and task text of GameData (the menu shows the same). Of the career
	/// missions (all with score targets) 4, 16, 28, 40 have a time limit, 7, 19, 31 a police chase to
	/// outrun (DriveFast), 10, 22, 34 one to survive for 30 s (EscapeWithInTime).
	/// </summary>
	static GameObject Missions(string name, int count, bool career)
	{
		var holder = Obj(name, null, false);
		var manager = holder.AddComponent<LevelManager>();
		manager.LevelObjs = new GameObject[count];
		for (int n = 1; n <= count; n++)
		{
			var mission = Add<Level_Info>("Mission_" + n, holder, false);
			manager.LevelObjs[n - 1] = mission.gameObject;
			int level = (n - 1) / 3 + 1;
			GameData.Targets(n, out mission.mi_TargetScore, out mission.mi_TargetNearMiss, out mission.mi_TargetCombo);
			mission.ms_Task = GameData.Task(n);
			if (!career)
			{
				continue;
			}
			if (n % 12 == 4)
			{
				mission.m_TimeBasedInfo.mb_IsTimeBased = true;
				mission.m_TimeBasedInfo.mi_Timeintervels = new int[] { 60 + 10 * level };
			}
			else if (n % 12 == 7)
			{
				Chase(mission.gameObject, PoliceChaseHandler.e_ChaseType.DriveFast);
			}
			else if (n % 12 == 10)
			{
				// The chase loads the timer itself (PoliceChaseHandler.Start).
				mission.m_TimeBasedInfo.mi_Timeintervels = new int[] { 30 };
				Chase(mission.gameObject, PoliceChaseHandler.e_ChaseType.EscapeWithInTime);
			}
		}
		return holder;
	}

	static void Chase(GameObject mission, PoliceChaseHandler.e_ChaseType type)
	{
		var chase = Add<PoliceChaseHandler>("PoliceChase", mission);
		chase.gameObject.AddComponent<Collider>().isTrigger = true;
		chase.transform.localPosition = new Vector3(0, 0, 100);
		chase.m_chaseType = type;
		chase.mf_SpeedLimit = 80;
		chase.mf_SpeedMaintainTargetTime = 2;
		chase.mslider_PoliceChaseSlider = Add<Slider>("PoliceChaseSlider", chase.gameObject);
		chase.mg_PoliceVehicle = Add<PoliceCarBehaviour>("PoliceCar", chase.gameObject).gameObject;
		for (int w = 0; w < 4; w++)
		{
			Obj("Wheel_" + w, chase.mg_PoliceVehicle).tag = "Wheel";
		}
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform);
		}
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	static GameObject[] Objs(string prefix, int count, GameObject parent, bool active)
	{
		var objs = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			objs[i] = Obj(prefix + (i + 1), parent, active);
		}
		return objs;
	}
}
