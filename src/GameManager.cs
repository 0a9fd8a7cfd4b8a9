/*
 * Runs one gameplay scene of a bike game. Awake publishes this instance as myScript and seeds
 * default bike and mode preferences. Start then spawns the chosen bike, hands it to the camera and
 * sets up the mode read from PlayerPrefs. Each frame, Update scores the bike's speed, refreshes
 * the speed and distance HUD and, in timed modes, counts a timer down until it ends the level.
 * Near misses feed a combo window whose bar drains through repeated Invoke calls, and AlignTile
 * reuses road tiles ahead of the bike. Pause, retry, home and end-of-level handlers reset
 * Time.timeScale and audio, report to ads, and load scenes through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour
{

	#region Variables Declaration
	/// <summary>
	/// Set in Awake, so other scripts can reach it only from their Start onward, and it is replaced
	/// whenever a new scene creates another instance.
	/// </summary>
	public static GameManager myScript;



	#endregion

	public GameState CurrentGameState;

	/// <summary>
	/// CurrenTile is the tile the next one is placed in front of. OldTile is the one before it,
	/// which is pushed out and hidden when a further tile is placed.
	/// </summary>
	public GameObject CurrenTile;
	public GameObject[] DesignTiles;
	public GameObject[] SpecialDesignTiles;
	public GameObject[] SpecificDesignSetTiles;
	public PhysicMaterial PhysicsMat;
	/// <summary>
	/// AlignTile compares TempCountForInit against these two counts to choose between normal,
	/// special and set tiles.
	/// </summary>
	public int SpecialTileInterval;
	public int SpecialSetTileInterval;
	public GameObject OldTile;
	/// <summary>
	/// Distance along local z between consecutive placed tiles.
	/// </summary>
	public float PositionDiff;
	[HideInInspector]
	public int GameScore;
	[HideInInspector]
	public float TempScoreMulValue;
	[HideInInspector]
	public bool Is_GameStarted;
	[HideInInspector]
	public bool Is_Align;
	public GameObject Panel_Pause;
	public GameObject Panel_LF;
	public GameObject Canvas_LC;
	public GameObject BtnPanel_LC;
	public GameObject Btn_Panel_LF;
	public Text Text_MissionState;

	public WatchVideoToResumePanal WatchVideoToResumePanal;
	public GameObject _BikeControlsUI;
	[HideInInspector]
	public bool IsPauseActive;
	[HideInInspector]
	public bool NeedResetBike = true;
	[HideInInspector]
	public int GameTime;

	public enum GameModes
	{
		None,
		CareerMode,
		EndLessMode,
		TimeTrail,
		FreeRide,
		DailyMissions
	}

	public enum GameState
	{
		None,
		GamePlay,
		Pause,
		PauseCtrls,
		LevelFail,
		LevelComplete
	}


	public int Selected_GameMode;
	public BikeCamera _BikeCamera;

	public GameObject arrowsTickIcon;
	public GameObject tiltTickIcon;
	public GameObject[] steerBtns;
	public GameObject Brake_R;
	public GameObject Brake_L;
	public GameObject ratePopuNew;


    public GameModes GameMode;
	public GameObject LevelObj_Missions;
	public GameObject LevelObj_DailyMissions;
	[HideInInspector]
	public int Count_NearMiss;
	[HideInInspector]
	public int Count_Combo;

	public GameObject PlayerRefObj;
	public GameObject[] NewPlayerBikes;
	public int Selected_Bike;
	[HideInInspector]
	public GameObject PlayerBike_Clone;

	public GameObject[] AI_Objects;

	[HeaderAttribute ("Bike HUD Properties")]
	public Text SpeedText;
	public Text DistanceTraveledText;
	public Text ScoreText;
	public Text HighSpeedText;
	public Text Text_Timer;
	[HideInInspector]
	public float TravelledDistance;


	[HideInInspector]
	public int TimerNo;
	/// <summary>
	/// Seconds left on the countdown. LoadTimer adds to it, and Timer subtracts scaled frame time
	/// from it.
	/// </summary>
	private float TimerTimeInSec;
	/// <summary>
	/// Makes sure the time-up failure fires only once after the countdown reaches zero.
	/// </summary>
	private bool Is_OnlyOnce;
	[HideInInspector]
	public bool Is_TimerNeed;
	[HideInInspector]
	public bool Is_ScoreCanAdd;


	[HideInInspector]
	public bool Is_AtHighSpeed;
	[HideInInspector]
	public bool Is_AtOppDirection;

	[HideInInspector]
	public float HighSpeedTimeInSec;
	private int min;
	private int sec;
	private int MilliSec;
	/// <summary>
	/// Next index into DesignTiles and SpecialDesignTiles. Each wraps back to 0 after its array's
	/// last element.
	/// </summary>
	public int TempTileCount;
	public int TempSpTileCount;
	[HideInInspector]
	public int TempCountForInit;
	[HideInInspector]
	public int TempCountForSetLoop;
	[HideInInspector]
    public int TempCount_LoopTimes;
	[HideInInspector]
	public GameObject AtPresentTile;
	[HideInInspector]
	bool Is_Set1st;
	[HideInInspector]
	bool Is_SetLast;
	[HideInInspector]
	public int Temp_NearMiss;
	public GameObject Combo_Panel;
	public GameObject Combo_Bar;
	public Text Text_Combo;
	[HideInInspector]
	public int Count_NearMissSinceReset;
	/// <summary>
	/// Combo bar fill, from 1 down to 0. DecreaseBar writes it to the bar image.
	/// </summary>
	private float TempBarValue;
	[HideInInspector]
	public bool HoldTimer = true;
	[HideInInspector]
	public bool HoldFuel = true;
	[HideInInspector]
	public bool HoldPoliceChase = true;

	#region MonoBehaviours
	/// <summary>
	/// Seeding both keys with 1 means Start always reads a valid first bike (array index 0) and
	/// career mode on a fresh install.
	/// </summary>
	void Awake()
	{
		myScript = this;
		GameTime = 1;
		_BikeControlsUI.SetActive(false);
		if (!PlayerPrefs.HasKey(MyGamePrefs.Selected_Bike))
		{
			PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike, 1);
		}
		if (!PlayerPrefs.HasKey(MyGamePrefs.Selected_GameMode))
		{
			PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, 1);
		}
	}

	int Levelnumber;
	void Start()
	{
		// Read after Awake has ensured the key exists, so CreatePlayer's index Selected_Bike - 1
		// starts at 0.
		Selected_Bike = PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike);
		CreatePlayer();
		Assign_Player();
		Check_GameMode();
		if (SoundBtn.myScript)
		{
			SoundBtn.myScript.CheckSound();
		}
		TempScoreMulValue = 1;
		Is_ScoreCanAdd = true;
		// Set after mode setup, so level-complete and level-fail checks in Timer see GamePlay from
		// the first frame.
		CurrentGameState = GameState.GamePlay;
		if (SoundsManager.myScript != null)
		{
			// Fades the menu music to silence over 2 seconds while the play music fades up to full
			// volume. The play track is started only when the music preference is on.
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_Menu, 0.0f, 2.0f, 0.0f, iTween.EaseType.linear);
			if (MyGamePrefs.IsMusicStatus)
			{
				SoundsManager.myScript.Sound_PlayBg.GetComponent<AudioSource>().Play();
			}
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_PlayBg, 1, 2.0f, 0.0f, iTween.EaseType.linear);
		}
		if (AdsManager.Instance != null)
		{
			AdsManager.Instance.SetStatus(ReachedPage.InGame);
		}
		CheckSounds();
		ratePopuNew.SetActive(false);
	}

	void CheckSounds()
	{
		// Any stored value other than "Off", including a missing key, turns the listener on at
		// full volume.
		if (PlayerPrefs.GetString("GameSounds") == "Off")
		{
			AudioListener.pause = true;
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.pause = false;
			AudioListener.volume = 1;
		}
	}
	void Update()
	{
		// Scoring runs before the HUD update, so the same frame's speed drives both.
		CheckBikeScore();
		if (SpeedText)
		{
			SpeedText.text = Mathf.Ceil(_BikeCamera.bikeScript.speed).ToString();
		}

		if (PlayerBike_Clone)
		{

			// Distance is the straight line from the local origin, not the path ridden. For
			// example, a bike at local z 500 shows 500 / 200 = 2.5, printed as "2.5 km" after
			// rounding to two decimals.
			TravelledDistance = Vector3.Distance(Vector3.zero, PlayerBike_Clone.transform.localPosition) / 200;
            DistanceTraveledText.text = "" + System.Math.Round(TravelledDistance, 2) + " km";
		}
        // The countdown runs in career and daily modes only once Level_Info exists, and always in
        // time trial. Endless and free ride modes never tick it.
        if (GameMode == GameModes.CareerMode || GameMode == GameModes.DailyMissions)
		{
			if (Level_Info.myScript != null)
			{
				Timer();
			}
		}
        else if (GameMode == GameModes.TimeTrail)
        {
            Timer();
        }
	}
	#endregion

	public void Assign_Player()
	{

		// Starts the counting tween and activates every AI object in AI_Objects at once.
		Tween_Counting.myScript.Tween_CountingIn();

		for (int i = 0; i < AI_Objects.Length; i++)
		{
			AI_Objects[i].gameObject.SetActive(true);
		}
	}

	public void CreatePlayer()
	{

		// Selected_Bike is 1-based. For example, bike 3 instantiates NewPlayerBikes[2] at the
		// reference object's local position and rotation.
		PlayerBike_Clone = Instantiate(NewPlayerBikes[Selected_Bike - 1].gameObject, PlayerRefObj.transform.localPosition, PlayerRefObj.transform.localRotation);

        // The clone's name holds its prefab name, so these two prefabs are scaled to 0.5 and all
        // others to 0.65.
        if (PlayerBike_Clone.name.Contains("Player_6") || PlayerBike_Clone.name.Contains("Player_7"))
        {
            PlayerBike_Clone.transform.localScale = Vector3.one * 0.5f;
        }
        else
        {
            PlayerBike_Clone.transform.localScale = Vector3.one * 0.65f;
        }
        // The camera must receive both the transform and the BikeControl before SetBikeDetails.
        // Update and CheckBikeScore read the BikeControl's speed through _BikeCamera.bikeScript.
        _BikeCamera.target = PlayerBike_Clone.transform;
        _BikeCamera.bikeScript = PlayerBike_Clone.GetComponent<BikeControl>();


        _BikeCamera.SetBikeDetails();

	}

	public void Start_Game()
	{
		BikeManager.myScript.Invoke("StartBike", 0);
	}

	public void Check_GameMode()
	{
		// Saved values 1 to 5 map to career, endless, time trial, free ride and daily missions.
		// Any other value leaves GameMode unchanged and runs no mode setup.
		Selected_GameMode = PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode);
		if (SoundBtn.myScript)
		{
			SoundBtn.myScript.CheckSound();
		}
		switch (Selected_GameMode)
		{
			case 1:

				GameMode = GameModes.CareerMode;
				Assign_MissionMode();

				break;

			case 2:
				GameMode = GameModes.EndLessMode;
				Assign_EndlessMode();

				break;

			case 3:
				GameMode = GameModes.TimeTrail;
				Assign_TimeTrail();

				break;

			case 4:

				// Free ride does no mission, timer or way setup.
				GameMode = GameModes.FreeRide;

				break;
			case 5:

				GameMode = GameModes.DailyMissions;
				Assign_DailyMissions();

				break;


		}
	}

	/// <summary>
	/// Shows the task panel and enables the career mission object while disabling the daily one,
	/// then applies the saved way type. Assign_DailyMissions does the same with the two objects
	/// swapped.
	/// </summary>
	public void Assign_MissionMode()
	{
		PlayAreaManager.myScript.Panel_Task.gameObject.SetActive(true);
		PlayAreaManager.myScript.Task_In();
		LevelObj_Missions.gameObject.SetActive(true);
		LevelObj_DailyMissions.gameObject.SetActive(false);
		LevelObj_Missions.GetComponent<LevelManager>().Check_Mission();
		Check_WayMode();
	}

	public void Assign_EndlessMode()
	{
		Check_WayMode();
	}

	void Check_WayMode()
	{
		// Way type 1 passes 0 to the gameplay handler. Way type 2 passes 1 and also shows the
		// opposite-side panel. Any other value does nothing.
		if (MyGamePrefs.Sel_WayType == 1)
		{
			HR_GamePlayHandler._instance.Check_WayMode(0);
		}
		else if (MyGamePrefs.Sel_WayType == 2)
		{
			HR_GamePlayHandler._instance.Check_WayMode(1);
			PlayAreaManager.myScript.Panel_OppSide.gameObject.SetActive(true);
		}
	}

	public void Assign_TimeTrail()
	{
		LoadTimer();
		Check_WayMode();
	}

	public void Assign_DailyMissions()
	{

		PlayAreaManager.myScript.Panel_Task.gameObject.SetActive(true);
		PlayAreaManager.myScript.Task_In();
		LevelObj_DailyMissions.gameObject.SetActive(true);
		LevelObj_Missions.gameObject.SetActive(false);
		LevelObj_DailyMissions.GetComponent<LevelManager>().Check_Mission();
		Check_WayMode();
	}

	public void AddTimeToTimer(float TimetoAdd)
	{

		// Extends the countdown. A negative value shortens it.
		TimerTimeInSec += TimetoAdd;
	}

	public void LoadTimer()
	{

		Is_TimerNeed = true;
		PlayAreaManager.myScript.Panel_Time.SetActive(true);
		if (GameMode == GameModes.TimeTrail)
		{
			// Time trial always starts with 100 seconds on top of whatever is already left.
			TimerTimeInSec += 100;
		}
        else if (GameMode == GameModes.CareerMode || GameMode == GameModes.DailyMissions)
		{
			// TimerNo counts calls and is 1-based. The first call reads mi_Timeintervels[0], the
			// second reads [1], and so on.
			TimerNo++;
			TimerTimeInSec += Level_Info.myScript.m_TimeBasedInfo.mi_Timeintervels[TimerNo - 1];
		}
	}

	public void Timer()
	{
		// The countdown stops while HoldTimer is true, and also once the level has completed or
		// failed, because both end branches set CurrentGameState.
		if(!HoldTimer){
		
		if (Is_TimerNeed && CurrentGameState != GameState.LevelComplete && CurrentGameState != GameState.LevelFail)
		{
			if (TimerTimeInSec > 0)
			{
				TimerTimeInSec -= Time.deltaTime;
				// Minutes and seconds come from the rounded-up remaining time. For example, 125.3
				// s rounds up to 126, giving 2 and 6, shown as "02:06".
				min = Mathf.CeilToInt(TimerTimeInSec) / 60;
				sec = Mathf.CeilToInt(TimerTimeInSec) % 60;
				Text_Timer.text = "" + min.ToString("00") + ":" + sec.ToString("00");
			}
			else
			{
				if (!Is_OnlyOnce)
				{
					// When time runs out in career or daily mode, an escape-within-time police
					// chase counts as a win. With no chase handler present, the level fails once,
					// and Is_OnlyOnce stops the failure from repeating.
					if (GameMode == GameModes.CareerMode || myScript.GameMode == GameModes.DailyMissions)
					{
						if (PoliceChaseHandler.myScript != null)
						{
							if (PoliceChaseHandler.myScript.m_chaseType == PoliceChaseHandler.e_ChaseType.EscapeWithInTime)
							{
								CurrentGameState = GameState.LevelComplete;
								LevelComplete_In();
							}
						}
						else
						{
							Is_OnlyOnce = true;
							Text_MissionState.text = "Time Up!!";
							LevelFail_In();
						}
					}
                    else if (GameMode == GameModes.TimeTrail)
                    {
                        Text_MissionState.text = "Time Up!!";
                        // Setting LevelComplete before LevelComplete_In makes the guard above stop
                        // further ticks.
                        CurrentGameState = GameState.LevelComplete;
                        LevelComplete_In();
                    }
				}
			}
		}
		}
	}




	/// <summary>
	/// Like CheckBikeScore, but reads speed from BikeManager and wheelie state from BikeControls,
	/// and writes to BikeControls' score text. It has no minimum speed and no high-speed tracking.
	/// </summary>
	public void Call_Score()
	{

		if (BikeManager.myScript != null)
		{
			if (Is_ScoreCanAdd)
			{
				// Faster bikes earn more points per award and also re-enable scoring sooner. Below
				// 50 it gives +1 (+2 in a wheelie) with a 0.25 s wait. Below 100 it gives +2 (+3)
				// with a 0.01 s wait. At 100 or more it gives +3 (+4) with a 0.001 s wait.
				if (BikeManager.myScript.BikeCurrentSpeed < 50.0f)
				{
					if (BikeControls.myScript.Is_WheelieUsing)
					{
						GameScore += 2;
					}
					else
					{
						GameScore += 1;
					}
					Invoke("CanAddScoreTrue", 0.25f);
				}
				else if (BikeManager.myScript.BikeCurrentSpeed < 100.0f)
				{
					if (BikeControls.myScript.Is_WheelieUsing)
					{
						GameScore += 3;
					}
					else
					{
						GameScore += 2;
					}
					Invoke("CanAddScoreTrue", 0.01f);
				}
				else if (BikeManager.myScript.BikeCurrentSpeed >= 100.0f)
				{
					if (BikeControls.myScript.Is_WheelieUsing)
					{
						GameScore += 4;
					}
					else
					{
						GameScore += 3;
					}

					Invoke("CanAddScoreTrue", 0.001f);
				}

				// Cleared after Invoke is scheduled. The scheduled CanAddScoreTrue always runs
				// later, so the next award waits for it.
				Is_ScoreCanAdd = false;
				BikeControls.myScript.Text_Score.text = "" + GameScore;

				// Modes 1 and 5 are career and daily missions, whose active Level_Info checks the
				// score goal. Selected_Mission is 1-based.
				if (Selected_GameMode == 1 || Selected_GameMode == 5 )
				{
					if (LevelManager.myScript != null)
					{
						LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission - 1].GetComponent<Level_Info>().Check_MissionStatus_Score(GameScore);
					}
				}
			}
		}
	}


	public void CheckBikeScore()
	{
		// Called every frame from Update, but it awards points only above speed 10 and when the
		// last award's delay has passed. The speed tiers, and the shift flag giving the higher
		// amount, match Call_Score.
		if (_BikeCamera.bikeScript && Is_ScoreCanAdd && _BikeCamera.bikeScript.speed > 10)
		{
			if (_BikeCamera.bikeScript.speed < 50.0f)
			{
				if (_BikeCamera.bikeScript.shift)
				{
					GameScore += 2;
				}
				else
				{
					GameScore += 1;
				}
				Invoke("CanAddScoreTrue", 0.25f);
			}
			else if (_BikeCamera.bikeScript.speed < 100.0f)
			{
				if (_BikeCamera.bikeScript.shift)
				{
					GameScore += 3;
				}
				else
				{
					GameScore += 2;
				}
				Invoke("CanAddScoreTrue", 0.01f);
			}
			else if (_BikeCamera.bikeScript.speed >= 100.0f)
			{
				if (_BikeCamera.bikeScript.shift)
				{
					GameScore += 4;
				}
				else
				{
					GameScore += 3;
				}

				Invoke("CanAddScoreTrue", 0.001f);
			}

			Is_ScoreCanAdd = false;
			ScoreText.text = "" + GameScore;

			if (Selected_GameMode == 1 || Selected_GameMode == 5)
			{
				if (LevelManager.myScript != null)
				{
					LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission - 1].GetComponent<Level_Info>().Check_MissionStatus_Score(GameScore);
				}
			}

		}

		// Crossing 100 shows the high-speed panel once and then accumulates time every frame.
		// Dropping below 100 hides the panel once. HighSpeedTimeInSec is never cleared here, so
		// the total carries across high-speed spells.
		if (_BikeCamera.bikeScript.speed >= 100.0f)
		{
			if (!Is_AtHighSpeed)
			{
				PlayAreaManager.myScript.HighSpeed_In();
			}
			Is_AtHighSpeed = true;
			Calculate_HighSpeedTime();
		}
		else
		{
			if (Is_AtHighSpeed)
			{
				PlayAreaManager.myScript.HighSpeed_Out();
			}
			Is_AtHighSpeed = false;
		}
	}
	public void Calculate_HighSpeedTime()
	{
		if (Is_AtHighSpeed)
		{
			HighSpeedTimeInSec += Time.deltaTime;
			min = Mathf.CeilToInt(HighSpeedTimeInSec) / 60;
			sec = Mathf.CeilToInt(HighSpeedTimeInSec) % 60;
			// MilliSec is the last two digits of the rounded-up milliseconds. For example, 5.25 s
			// gives sec = 6 and 5250 % 100 = 50, shown as "06:50s". From one minute onward,
			// minutes are added in front.
			MilliSec = Mathf.CeilToInt(HighSpeedTimeInSec * 1000) % 100;
			if (min <= 0)
			{
				HighSpeedText.text = "" + sec.ToString("00") + ":" + MilliSec.ToString("0") + "s";
			}
			else
			{
				HighSpeedText.text = "" + min.ToString("00") + ":" + sec.ToString("00") + ":" + MilliSec.ToString("0") + "s";
			}
		}
	}
	/// <summary>
	/// Target of the Invoke calls in both scoring methods. It reopens the scoring gate.
	/// </summary>
	void CanAddScoreTrue()
	{
		Is_ScoreCanAdd = true;
	}
	/// <summary>
	/// Places the next tile PositionDiff ahead of CurrenTile, hides the tile two steps back and
	/// shifts both references forward. For example, with SpecialTileInterval 3 and
	/// SpecialSetTileInterval 5, counts 0 to 2 place normal tiles, counts 3 and 4 place special
	/// tiles, and count 5 starts a set sequence.
	/// </summary>
	public void AlignTile()
	{
		if (TempCountForInit < SpecialTileInterval)
		{
			AtPresentTile = DesignTiles[TempTileCount].gameObject;
			AtPresentTile.gameObject.SetActive(true);
			AtPresentTile.transform.localPosition = new Vector3(CurrenTile.transform.localPosition.x, CurrenTile.transform.localPosition.y, CurrenTile.transform.localPosition.z + PositionDiff);
			// Only the newest two tiles stay in place. The tile pushed out here can be reactivated
			// and moved later, because the arrays are reused in a cycle.
			if (OldTile != null)
			{
				Tile_MovingOutOfScreen(OldTile);
			}
			OldTile = CurrenTile;
			CurrenTile = AtPresentTile;

			if (TempTileCount < DesignTiles.Length - 1)
			{
				TempTileCount++;
			}
			else
			{
				TempTileCount = 0;
			}
			TempCountForInit++;
			// Resetting here means the next set sequence starts its middle tiles from index 1.
			TempCountForSetLoop = 0;
			print("Am Here Normal Loop");

		}
		else if (TempCountForInit >= SpecialSetTileInterval)
		{
			// A set always starts with element 0, then places middle tiles, then ends with the
			// last element and resets TempCountForInit to 0.
			if (!Is_Set1st)
			{
				AtPresentTile = SpecificDesignSetTiles[0].gameObject;
				AtPresentTile.gameObject.SetActive(true);
				AtPresentTile.transform.localPosition = new Vector3(CurrenTile.transform.localPosition.x, CurrenTile.transform.localPosition.y, CurrenTile.transform.localPosition.z + PositionDiff);
				if (OldTile != null)
				{
					Tile_MovingOutOfScreen(OldTile);
				}
				OldTile = CurrenTile;
				CurrenTile = AtPresentTile;
				Is_Set1st = true;
				TempCountForSetLoop++;
			}
			else
			{
				if (Is_SetLast)
				{
					AtPresentTile = SpecificDesignSetTiles[SpecificDesignSetTiles.Length - 1].gameObject;
					AtPresentTile.gameObject.SetActive(true);
					AtPresentTile.transform.localPosition = new Vector3(CurrenTile.transform.localPosition.x, CurrenTile.transform.localPosition.y, CurrenTile.transform.localPosition.z + PositionDiff);
					if (OldTile != null)
					{
						Tile_MovingOutOfScreen(OldTile);
					}
					OldTile = CurrenTile;
					CurrenTile = AtPresentTile;
					Is_SetLast = false;
					Is_Set1st = false;
					TempCountForInit = 0;
				}
				else
				{
					AtPresentTile = SpecificDesignSetTiles[TempCountForSetLoop].gameObject;
					AtPresentTile.gameObject.SetActive(true);
					AtPresentTile.transform.localPosition = new Vector3(CurrenTile.transform.localPosition.x, CurrenTile.transform.localPosition.y, CurrenTile.transform.localPosition.z + PositionDiff);
					if (OldTile != null)
					{
						Tile_MovingOutOfScreen(OldTile);
					}
					OldTile = CurrenTile;
					CurrenTile = AtPresentTile;
					Is_Set1st = true;
					// Middle indices run from 1 up to Length - 2 and then wrap back to 1. For
					// example, with 5 set tiles and TempCount_LoopTimes 3, the order is [0], [1],
					// [2], then [4].
					if (TempCountForSetLoop < SpecificDesignSetTiles.Length - 2)
					{

						TempCountForSetLoop++;

						if (TempCountForSetLoop >= TempCount_LoopTimes)
						{
							Is_SetLast = true;
						}

					}
					else
					{
						if (TempCountForSetLoop >= TempCount_LoopTimes)
						{
							Is_SetLast = true;
						}
						TempCountForSetLoop = 1;
					}
				}




				print("Am in Specail Set");
			}

		}
		else if (SpecialDesignTiles.Length >= 1)
		{
			AtPresentTile = SpecialDesignTiles[TempSpTileCount].gameObject;
			AtPresentTile.gameObject.SetActive(true);
			AtPresentTile.transform.localPosition = new Vector3(CurrenTile.transform.localPosition.x, CurrenTile.transform.localPosition.y, CurrenTile.transform.localPosition.z + PositionDiff);
			if (OldTile != null)
			{
				Tile_MovingOutOfScreen(OldTile);
			}
			OldTile = CurrenTile;
			CurrenTile = AtPresentTile;
			if (TempSpTileCount < SpecialDesignTiles.Length - 1)
			{
				TempSpTileCount++;
			}
			else
			{
				TempSpTileCount = 0;
			}
			TempCountForInit++;
			print("Am Here Only Special Loop");
		}
		else
		{
			TempCountForInit = 0;
			AlignTile();
		}


	}
	void Tile_MovingOutOfScreen(GameObject TileObj)
	{
		// Parks the tile far off to the side before disabling it, so it is away from the road even
		// if something re-enables it before AlignTile moves it.
		TileObj.gameObject.transform.localPosition = new Vector3(1000, 0, 0);
		TileObj.gameObject.SetActive(false);
	}

	public void Add_NearMiss()
	{
		// Count_NearMiss is the level total sent to the overtake mission. Temp_NearMiss counts
		// near misses in the current combo window and is cleared when the combo bar empties.
		Count_NearMiss += 1;
		Temp_NearMiss += 1;
		if (Selected_GameMode == 1 || Selected_GameMode == 5)
		{
			LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission - 1].GetComponent<Level_Info>().Check_MissionStatus_OverTake(Count_NearMiss);
		}
	}

	public void Check_Combo()
	{
		Count_NearMissSinceReset += 1;
		// Two or more near misses inside one combo window give a combo worth 100 per near miss.
		// Otherwise Count_NearMissSinceReset times 100 is added and that count is cleared.
		if (Temp_NearMiss >= 2)
		{
			Activate_Combo();
			Count_Combo += 1;
			if (Selected_GameMode == 1 || Selected_GameMode == 5)
			{
				LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission - 1].GetComponent<Level_Info>().Check_MissionStatus_Combo(Count_Combo);
			}
			GameScore += (myScript.Temp_NearMiss * 100);
		}
		else
		{
			GameScore += (myScript.Count_NearMissSinceReset * 100);
			Count_NearMissSinceReset = 0;
		}
	}
	/// <summary>
	/// Refills the bar and cancels any pending DecreaseBar, so only one drain chain runs at a time.
	/// </summary>
	public void Activate_Combo()
	{
		Combo_Panel.gameObject.SetActive(true);
		Text_Combo.text = "COMBO X" + Temp_NearMiss;
		TempBarValue = 1;
		CancelInvoke("DecreaseBar");
		DecreaseBar();
	}

	public void DecreaseBar()
	{
		Combo_Bar.GetComponent<Image>().fillAmount = TempBarValue;
		// Each step removes 0.001 every 0.01 s of scaled time, so a full bar drains in about 10
		// seconds. The bike leaving the moving state ends the combo at once, and so does the bar
		// reaching zero.
		if (TempBarValue > 0 && BikeManager.myScript.CurrentBikeState == BikeManager.Bikestate.BikeMoving)
		{
			TempBarValue -= 0.001f;
			Invoke("DecreaseBar", 0.01f);
		}
		else
		{
			TempBarValue = 0;
			Temp_NearMiss = 0;
			Combo_Panel.gameObject.SetActive(false);
		}
	}
	public void Call_PauseIn()
	{

		Debug.Log("Pause   ");
		AudioListener.pause=true;
		AudioListener.volume = 0f;
        IsPauseActive = true;

		Panel_Pause.gameObject.SetActive(true);
		// A timeScale of 0 also freezes the countdown, the high-speed clock and every
		// Invoke-driven step, such as the scoring gate and the combo bar, until Pause_Out restores
		// it.
		Time.timeScale = 0.0f;
		CheckControlsType();
	}

	public void Pause_Out()
	{
		Time.timeScale = 1;
		IsPauseActive = false;

		// Restores audio from the saved preference instead of simply unpausing it, so sound stays
		// off if the player turned it off.
		CheckSounds();
		if (SoundBtn.myScript)
		{
			SoundBtn.myScript.CheckSound();
		}
		Panel_Pause.gameObject.SetActive(false);
	}
	public void Call_PauseCtrlsIn()
	{
		CurrentGameState = GameState.PauseCtrls;
	}
	public void Call_PauseCtrlsOut()
	{
		CurrentGameState = GameState.Pause;
	}
	public void Call_Retry()
	{
		// Time.timeScale persists across scene loads, so it is reset before leaving a paused game.
		Time.timeScale = 1;
        // LoadingManager.SceneName is set before the Loading scene loads, because the Loading
        // scene reads it to load the current level again.
        LoadingManager.SceneName = Application.loadedLevelName;
		Application.LoadLevel("Loading");

		if (AdsManager.Instance)
		{
            AdsManager.Instance.ShowAdsAfterButtonClick(ReachedPage.LevelFail);
		}
	}

	public void Call_LevelFailHome()
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
		AudioListener.volume = 1f;
		if (SoundBtn.myScript)
		{
			SoundBtn.myScript.CheckSound();
		}
        // The home handlers differ only in which page they report to the ads manager. DummyHome
        // reports nothing and leaves audio untouched.
        LoadingManager.SceneName = "Menu_MR";
		Application.LoadLevel("Loading");
		if (AdsManager.Instance)
		{
            AdsManager.Instance.ShowAdsAfterButtonClick(ReachedPage.LevelFail);
		}
	}

	public void Call_Home()
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
		AudioListener.volume = 1f;
		if (SoundBtn.myScript)
		{
			SoundBtn.myScript.CheckSound();
		}

        LoadingManager.SceneName = "Menu_MR";
		Application.LoadLevel("Loading");
		if (AdsManager.Instance)
		{
            AdsManager.Instance.ShowAdsAfterButtonClick(ReachedPage.LevelComplete);
		}
	}

	public void Call_PauseHome()
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
		AudioListener.volume = 1f;

		if (SoundBtn.myScript)
		{
			SoundBtn.myScript.CheckSound();
		}
        LoadingManager.SceneName = "Menu_MR";
		Application.LoadLevel("Loading");
		if (AdsManager.Instance)
		{
            AdsManager.Instance.ShowAdsAfterButtonClick(ReachedPage.Others);
		}
	}

	public void DummyHome()
	{
		Time.timeScale = 1;
        LoadingManager.SceneName = "Menu_MR";

		Application.LoadLevel("Loading");
	}

	public void Call_Next()
	{
		MyGamePrefs.OpenUpgradeFromLevelComplete = true;
        LoadingManager.SceneName = "Menu_MR";
		SceneManager.LoadScene("Loading");
		if (AdsManager.Instance)
		{
			AdsManager.Instance.ShowAdsAfterButtonClick(ReachedPage.LevelComplete);
		}
	}

	public void LevelComplete_In()
	{
		// Returns early while the watch-video-to-resume panel is open, unless the level has
		// already failed.
		if (WatchVideoToResumePanal.Opened && CurrentGameState != GameState.LevelFail)
		{
			return;
		}
		if (_BikeCamera.target)
		{
			_BikeCamera.target.gameObject.SetActive(false);
		}

		// PlayedCount counts completed levels. The first completion also unlocks achievement 0,
		// and the resulting count is later used for the ad delay, share and rate prompts.
		if (!PlayerPrefs.HasKey(MyGamePrefs.PlayedCount))
		{
			PlayerPrefs.SetInt(MyGamePrefs.PlayedCount, 1);
			if (PlayGameServicesHandler.Instance)
			{
				PlayGameServicesHandler.Instance.UnlockAchievement(0);
			}
		}
		else
		{
			PlayerPrefs.SetInt(MyGamePrefs.PlayedCount, PlayerPrefs.GetInt(MyGamePrefs.PlayedCount) + 1);
		}
		Levelnumber = PlayerPrefs.GetInt(MyGamePrefs.PlayedCount);
		PlayAreaManager.myScript.PlayArea_Out();
		CurrentGameState = GameState.LevelComplete;
		Tween_LC.myScript.LC_In();
		Tween_LC.myScript.LCBtn_In();
		ScoreManager.myScript.Load_Values();
		BtnPanel_LC.gameObject.SetActive(true);
		if (SoundsManager.myScript != null)
		{
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_PlayBg, 0.0f, 1.0f, 0.0f, iTween.EaseType.linear);
			if (MyGamePrefs.IsMusicStatus)
			{
				SoundsManager.myScript.Sound_LC.GetComponent<AudioSource>().Play();
			}
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_LC, 1, 1.0f, 0.0f, iTween.EaseType.linear);
		}

		if (AdsManager.Instance != null)
		{
			// The ad is delayed 2.5 s beyond its configured delay, so RateShare, which runs at 2.5
			// s, appears first.
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay + 2.5f, Levelnumber);
			Invoke("RateShare", 2.5f);
		}
	}

	public void RateShare()
	{
		AdsManager.Instance.ShowShareDialog(Levelnumber);
		ShowRateNew(Levelnumber);
	}

	public void ShowRateNew(int currentLevel)
	{
		// The rate popup shows only on completion counts listed in rateLevels, and only if the
		// player has not rated yet.
		if (AdsManager.Instance.rateLevels.Contains(currentLevel))
		{
			if (!AdsManager.Instance.IsRated)
				ratePopuNew.SetActive(true);
		}
	}
	public void LevelFail_In()
	{
		if (_BikeCamera.target)
		{
			_BikeCamera.target.gameObject.SetActive(false);
		}

		CurrentGameState = GameState.LevelFail;
		Tween_LC.myScript.LC_In();
		Tween_LC.myScript.LFBtn_In();
		ScoreManager.myScript.Load_Values();
		Btn_Panel_LF.gameObject.SetActive(true);
		if (SoundsManager.myScript != null)
		{
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_PlayBg, 0.0f, 1.0f, 0.0f, iTween.EaseType.linear);
			if (MyGamePrefs.IsMusicStatus)
			{
				SoundsManager.myScript.Sound_LF.GetComponent<AudioSource>().Play();
			}
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_LF, 1, 1.0f, 0.0f, iTween.EaseType.linear);
		}

		if (AdsManager.Instance != null)
		{
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail,AdsManager.Instance.levelFailAdDelay,0);
		}
	}



	void CheckControlsType()
	{
		// Syncs the pause menu tick icons with the stored steering mode each time the game pauses.
		if (MyGamePrefs.steeringMode == SteeringModes.ButtonsType)
		{
			arrowsTickIcon.SetActive(true);
			tiltTickIcon.SetActive(false);
		}
		else if (MyGamePrefs.steeringMode == SteeringModes.AccelerationType)
		{
			arrowsTickIcon.SetActive(false);
			tiltTickIcon.SetActive(true);
		}
	}

	public void PauseArrowsClick()
	{
		arrowsTickIcon.SetActive(true);
		tiltTickIcon.SetActive(false);
		MyGamePrefs.steeringMode = SteeringModes.ButtonsType;
		// Stores the enum name as a string. The arrow steering buttons and the right brake are
		// shown, while the tilt handler does the reverse.
		PlayerPrefs.SetString(MyGamePrefs.SteeringMode, SteeringModes.ButtonsType.ToString());
		steerBtns[0].SetActive(true);
		steerBtns[1].SetActive(true);
		Brake_R.SetActive(true);
		Brake_L.SetActive(false);
	}
	public void PauseTiltClick()
	{
		arrowsTickIcon.SetActive(false);
		tiltTickIcon.SetActive(true);
		MyGamePrefs.steeringMode = SteeringModes.AccelerationType;
		PlayerPrefs.SetString(MyGamePrefs.SteeringMode, SteeringModes.AccelerationType.ToString());
		steerBtns[0].SetActive(false);
		steerBtns[1].SetActive(false);
		Brake_R.SetActive(false);
		Brake_L.SetActive(true);
	}
}
