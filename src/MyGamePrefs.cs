/*
 * Holds game-wide settings as static fields: fixed key strings, arrays of per-item key names, and
 * mutable flags and counters. Because every field is static, all scripts share one copy through
 * the type name, with no instance or scene object needed. Only initial values are set here;
 * nothing checks or changes them.
 */
using UnityEngine;

/// <summary>
/// Has no instance members, so attaching it to a GameObject adds no per-object state.
/// </summary>
public class MyGamePrefs : MonoBehaviour {

	/// <summary>
	/// Has no initializer, so it starts as false, like canReduceAISpeed.
	/// </summary>
	public static bool Is_CameFromMC;
	/// <summary>
	/// These key strings are static but not const or readonly, so any script can reassign one and
	/// change it for every later reader.
	/// </summary>
	public static string AccelarationType = "AccelarationModeA";
	public static string SteeringType = "SteeringTypeB";
	public static string BrakesType="SteeringTypeC";
	public static string TiltSensivity="TiltSensivityT";


	public static string Total_Coins="Total_CoinsA"; 
	public static string Total_Gold="Total_GoldB";
	public static string Total_Lifes="Total_LifesC";

	public static string Selected_Bike="Selected_BikeA";
	public static string Selected_GameMode="Selected_GameModeA";
	public static string Selected_MissionNo="Selected_MissionNoB";
	public static string Level_Details="Level_DetailsA";
	public static string Selected_DailyMission= "Selected_DailyMissionC";
	public static string Selected_RoadWay = "Selected_RoadWayD";
	public static string Selected_Glove = "Selected_GloveD";

	public static string Unlkd_Missions="Unlkd_MissionA"; 
	public static string Unlkd_DailyMissions="Unlkd_DailyMissionB"; 
	public static string Unlkd_Bikes="Unlkd_BikesA"; 
	public static string Unlkd_Gloves = "Unlkd_GlovesB";

	public static string PlayedCount="GamePlayedCount";
	public static string CarVideoCountPref="BikeVideoCount";

	public static bool IsSingleWay = true;
	public static bool OpenUpgradeFromLevelComplete = false;
	/// <summary>
	/// Has 15 entries, valid indexes 0 to 14; a larger index throws IndexOutOfRangeException.
	/// Bike_Color has the same length.
	/// </summary>
	public static string[] Bike_UpgradePHB = new string[]{"BikeUpgrades1","BikeUpgrades2","BikeUpgrades3","BikeUpgrades4","BikeUpgrades5","BikeUpgrades6",
		"BikeUpgrades7","BikeUpgrades8","BikeUpgrades9","BikeUpgrades10","BikeUpgrades11","BikeUpgrades12","BikeUpgrades13","BikeUpgrades14","BikeUpgrades15"};
	public static string[] Bike_Color = new string[]{"Bike_Color1","Bike_Color2","Bike_Color3","Bike_Color4","Bike_Color5","Bike_Color6",
		"Bike_Color7","Bike_Color8","Bike_Color9","Bike_Color10","Bike_Color11","Bike_Color12","Bike_Color13","Bike_Color14","Bike_Color15"};
	public static string UserLevel = "UserLevelA";
	/// <summary>
	/// Starts at 2 rather than the int default of 0.
	/// </summary>
	public static int Sel_WayType =2;
	/// <summary>
	/// Holds four groups of three variants in the same Day, Evng, Night order, so index 4 is
	/// HighWay_Evng and index 11 is Desert_Night.
	/// </summary>
	public static string[] ThemeNames={"City_Day","City_Evng","City_Night","HighWay_Day","HighWay_Evng","HighWay_Night","SnowLand_Day","SnowLand_Evng","SnowLand_Night",
		"Desert_Day","Desert_Evng","Desert_Night"
	};
/// <summary>
/// PlayerPrefKeysForMission
/// </summary>
	public static string[] MissionHS=new string[]{"MissionHS1","MissionHS2","MissionHS3","MissionHS4","MissionHS5","MissionHS6","MissionHS7","MissionHS8"
		,"MissionHS9","MissionHS10","MissionHS11","MissionHS12","MissionHS13","MissionHS14","MissionHS15","MissionHS16","MissionHS17","MissionHS18","MissionHS19","MissionHS20"
		,"MissionHS21","MissionHS22","MissionHS23","MissionHS24","MissionHS25","MissionHS26","MissionHS27","MissionHS28","MissionHS29","MissionHS30"
		,"MissionHS31","MissionHS32","MissionHS33","MissionHS34","MissionHS35","MissionHS36","MissionHS37","MissionHS138","MissionHS39","MissionHS40"
	};
	//Energy/Life
	public static string EnergyTime = "EnergyTime1";
	public static string PlayerEnergy = "PlayerEnergy1";

	/// <summary>
	/// Has 30 entries, indexes 0 to 29. Values repeat ("212" appears several times), so entries
	/// cannot be told apart by value alone.
	/// </summary>
	public static string[] DailyMissionsLevels={"111","212","411","112","321","331","212","222","411","422","431","111","322","132","112","211","221","332","331","212",
		"222","132","131","411","412","421","231","212","121","331"
	};
	public static bool IsSoundStatus = true;
	public static bool IsMusicStatus = true;

	/// <summary>
	/// Both indexes start at 0, the first position.
	/// </summary>
	public static int StoreSpecialBtnIndex = 0;
	public static int PacksSpecialBtnIndex=0;

	//Bikes Timer//

	public static string Bike_2_SavedTimer="Bike_2_SavedTimer"; 
	public static string Bike_5_SavedTimer="Bike_5_SavedTimer";
	public static string Bike_7_SavedTimer="Bike_7_SavedTimer"; 

	public static bool IsBike2Unlocked=false; 
	public static bool IsBike5Unlocked=false;
	public static bool IsBike7Unlocked=false;
	/// <summary>
	/// All four flags start false until another script sets them.
	/// </summary>
	public static bool IsReviveStartTimer=false; 

	/// <summary>
	/// Both counters start at 0.
	/// </summary>
	public static int ModeSelectionOpened =0;
	public static int UpgradeSelectionOpened =0;
	public static bool canReduceAISpeed;

	//Modes Status on the ModeSelection Scene
	public static string EndlessStatus="EndlessStatus";
	public static string TimeTrailStatus="TimeTrailStatus";
	public static string FreeRideStatus="FreeRideStatus";
	public static string HighWayStatus="HighWayStatus";
	public static string SnowLandStatus="SnowLandStatus";
	public static string DesertStatus="DesertStatus";

	public static string WelcomeBonusStatus="WelcomeBonusStatus";
	public static string CanShowDailyBonus="CanShowDailyBonus";
	public static bool OpenedNow=true;

//Steering Modes

	public static SteeringModes steeringMode;
	/// <summary>
	/// This key string differs only in case from the steeringMode field above it, so the two are
	/// easy to confuse. That field has no initializer and starts at the enum's zero value.
	/// </summary>
	public static string SteeringMode = "SteeringMode";

	public static SelectedMode selectedMode;
	/// <summary>
	/// Starts at 0, as does selectedMode's underlying value.
	/// </summary>
	public static int selectedMission;
}
