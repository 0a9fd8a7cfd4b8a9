/*
 * Builds the end-of-level results screen. Load_Values animates the run's score, distance, near
 * misses and high-speed time on the labels. Cal_Coins then turns those numbers into coins, applies
 * the mission reward and unlocks for career or daily missions, and adds everything to the saved
 * coin total. Each label counts up from zero through an iTween value tween whose onupdate callback
 * is named on this object, with staggered delays so the figures appear in sequence over three
 * seconds. Progress, high scores, mode unlocks and coins persist in PlayerPrefs under MyGamePrefs
 * keys.
 */
using System;

using UnityEngine;
using UnityEngine.UI;


public class ScoreManager : MonoBehaviour {

	
	public static ScoreManager myScript;
	public Text Text_Score,Text_TotalDist,Text_CloseOvertakes,Text_HighSpeed,Text_OppDirection,Text_MissionAcc;
	public Text Total_lc_Coins,Text_TDCoins,Text_OTCoins,Text_HSCoins,Text_ODCoins,Text_MACoins,Text_TotalCoins;
	[HideInInspector]
	public int Coins_TD,Coins_OT,Coins_HS,Coins_OD,Coins_Total,CoinsMA;
	public static int Score_Level;
	/// <summary>
	/// One entry per career mission, indexed by mission number minus one, so it covers missions 1
	/// to 40. The x value pays on a first clear and y, a tenth of it, on a replay.
	/// </summary>
	public Vector2[] MissionRewards = new Vector2[]
	{

	new Vector2(250f,25f),
	new Vector2(500f,50f),
	new Vector2(750f,75f),
	new Vector2(1000f,100f),
	new Vector2(1100f,110f),
	new Vector2(1200f,120f),
	new Vector2(1300f,130f),
	new Vector2(1400f,140f),
	new Vector2(1500f,150f),
	new Vector2(1600f,160f),
	new Vector2(1700f,170f),
	new Vector2(1800f,180f),
	new Vector2(1900f,190f),
	new Vector2(2000f,200f),
	new Vector2(2100f,210f),
	new Vector2(2200f,220f),
	new Vector2(2300f,230f),
	new Vector2(2400f,240f),
	new Vector2(2500f,250f),
	new Vector2(2600f,260f),
	new Vector2(2700f,270f),
	new Vector2(2800f,280f),
	new Vector2(2900f,290f),
	new Vector2(3000f,300f),
	new Vector2(3100f,310f),
	new Vector2(3200f,320f),
	new Vector2(3300f,330f),
	new Vector2(3400f,340f),
	new Vector2(3500f,350f),
	new Vector2(3600f,360f),
	new Vector2(3700f,370f),
	new Vector2(3800f,380f),
	new Vector2(3900f,390f),
	new Vector2(4000f,400f),
	new Vector2(4100f,410f),
	new Vector2(4200f,420f),
	new Vector2(4300f,430f),
	new Vector2(4400f,440f),
	new Vector2(4500f,450f),
	new Vector2(5000f,500f),
	};

	/// <summary>
	/// Daily mission rewards indexed by mission number minus one, covering missions 1 to 30 as
	/// three identical runs of ten.
	/// </summary>
	public int[] DM_MissionRewards = new int[] 
	{

		500,1000,1500,2000,2500,3000,3500,4000,4500,5000,
		500,1000,1500,2000,2500,3000,3500,4000,4500,5000,
		500,1000,1500,2000,2500,3000,3500,4000,4500,5000


	};
	
	void Awake()
	{
		myScript = this;
	}
	void Start ()
	{
		// These placeholders stay unless Cal_Coins grants a mission reward.
		Text_MissionAcc.text = "-";
		Text_MACoins.text = "-";
	}


	public void Load_Values ()
	{
		// The onupdate strings must match the LoadText_ method names exactly, since iTween calls
		// them by name on this object; the counters start at 0, 0.25, 0.5 and 0.75 seconds.
		iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",GameManager.myScript.GameScore,"time",1,
		                                       "delay",0,"easetype",iTween.EaseType.linear,"onupdate","LoadText_Score",
		                                       "oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
		
		iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",GameManager.myScript.TravelledDistance,"time",1,
		                                       "delay",0.25,"easetype",iTween.EaseType.linear,"onupdate","LoadText_TotalDist",
		                                       "oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
		
		iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",GameManager.myScript.Count_NearMiss,"time",1,
		                                       "delay",0.5,"easetype",iTween.EaseType.linear,"onupdate","LoadText_CloseOT",
		                                       "oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
		
		iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",GameManager.myScript.HighSpeedTimeInSec,"time",1,
		                                       "delay",0.75,"easetype",iTween.EaseType.linear,"onupdate","LoadText_HS",
		                                       "oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
		
		// Rewards based on above values 
		Cal_Coins ();
	}
	


	/// <summary>
	/// Run coins are truncated to whole numbers: 2.46 km gives 184 distance coins, 7 near misses
	/// give 70, and 12.7 seconds at high speed give 63. A mission reward needs a LevelComplete
	/// state, a LevelManager and a nonzero Selected_Mission, which is 1-based.
	/// </summary>
	public void Cal_Coins ()
	{


		// If you travelled ... 1 km = 75 coins
		Coins_TD = (int)(GameManager.myScript.TravelledDistance * 75);

		// if U Overtaked ... 1 overtake = 10 coins
		Coins_OT = GameManager.myScript.Count_NearMiss * 10;

		// if u are on high speed
		Coins_HS = (int)(GameManager.myScript.HighSpeedTimeInSec * 5);

		//You Completed a Mission :
		if(GameManager.myScript.CurrentGameState == GameManager.GameState.LevelComplete && LevelManager.myScript != null && LevelManager.myScript.Selected_Mission != 0)
		{ 
			//Career Mode
			if(GameManager.myScript.Selected_GameMode == 1)  // career mode :- 
			{
				// The saved count is one past the highest cleared mission, so every mission below
				// it is a replay and pays the y bonus, as the menu promises.
				if(LevelManager.myScript.Selected_Mission < PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions))  // replay missions get lower bonus coins
				{
					Text_MissionAcc.text = "OK";
					// With a saved count of 5, replaying mission 3 pays its y of 75, while
					// clearing mission 5 takes the x path below.
					CoinsMA = (int)MissionRewards[LevelManager.myScript.Selected_Mission-1].y;
				}
				else  // get big bonus
				{
					Text_MissionAcc.text = "YES";
					CoinsMA = (int)MissionRewards[LevelManager.myScript.Selected_Mission-1].x;
				}
	
				iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",CoinsMA,"time",1,
				                                       "delay",3,"easetype",iTween.EaseType.linear,"onupdate","LoadText_MACoins",
				                                       "oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
	
				// Same comparison as the reward choice above, so a first clear of mission N saves
				// N+1 and then rechecks the mode unlocks.
				if(LevelManager.myScript.Selected_Mission >= PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions))
				{   // when u unlock a mission
					PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions,LevelManager.myScript.Selected_Mission+1);
					CheckModeUnlock();
				}
	
				// The per-mission best is replaced only by a strictly higher GameScore.
				if(PlayerPrefs.GetInt(MyGamePrefs.MissionHS[LevelManager.myScript.Selected_Mission-1]) < GameManager.myScript.GameScore)
				{  // when new high score
					print("High Score Here");
					PlayerPrefs.SetInt(MyGamePrefs.MissionHS[LevelManager.myScript.Selected_Mission-1],GameManager.myScript.GameScore);
				}
				
				// These compare the count after any update, so an achievement is requested again
				// on every later career win while the saved count still equals its value, replays
				// included. All of them are gated on AdsManager.Instance, which also supplies the
				// IDs.
				if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 1 &&AdsManager.Instance !=null)
					PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[0]);
				
				if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 2 &&AdsManager.Instance !=null)
					PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[1]);
				
				if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 11 &&AdsManager.Instance !=null)
					PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[2]);
				
				if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 12 &&AdsManager.Instance !=null)
					PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[3]);
				
				if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 15 &&AdsManager.Instance !=null)
					PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[4]);
				
				if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 21 &&AdsManager.Instance !=null)
					PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[5]);
				
				if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 31 &&AdsManager.Instance !=null)
					PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[6]);
				
				if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 34 &&AdsManager.Instance !=null)
					PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[7]);
				
				if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 38 &&AdsManager.Instance !=null)
					PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[8]);
				
				if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 39 &&AdsManager.Instance !=null)
					PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[9]);

			}

			else if (GameManager.myScript.Selected_GameMode == 5) // Daily Missions :-
			{

				Text_MissionAcc.text = "YES";
				// Daily missions always pay the full reward, so mission 12 gets 1000 whether or
				// not it was cleared before.
				CoinsMA = DM_MissionRewards[LevelManager.myScript.Selected_Mission-1];

				iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",CoinsMA,"time",1,
				                                       "delay",3,"easetype",iTween.EaseType.linear,"onupdate","LoadText_MACoins",
				                                       "oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));


				// Unlock level 
				print("Unlckd Level NO : " + PlayerPrefs.GetInt(MyGamePrefs.Unlkd_DailyMissions));
				// Only clearing the newest unlocked daily mission advances the count; a replay of an
				// older one does not.
				if(LevelManager.myScript.Selected_Mission == PlayerPrefs.GetInt(MyGamePrefs.Unlkd_DailyMissions))
				{   // when u unlock a mission
					PlayerPrefs.SetInt(MyGamePrefs.Unlkd_DailyMissions,PlayerPrefs.GetInt(MyGamePrefs.Unlkd_DailyMissions)+1);
				}
				
				print("Unlckd Level NO : " + PlayerPrefs.GetInt(MyGamePrefs.Unlkd_DailyMissions));
				// Energy is written as 1 after any daily mission win.
				PlayerPrefs.SetInt(MyGamePrefs.PlayerEnergy,1);
			} 

		}

		// CoinsMA is a field that is not cleared here, so it keeps its last value when no mission
		// reward applies; on a fresh component that value is zero.
		Coins_Total = Coins_TD + Coins_OT +Coins_HS + Coins_OD + CoinsMA;
		// The run's coins are added to the saved balance, the label shows the new balance, and the
		// leaderboard receives that lifetime balance rather than this run's coins.
		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,PlayerPrefs.GetInt(MyGamePrefs.Total_Coins)+Coins_Total);
		Total_lc_Coins.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
		if(AdsManager.Instance !=null)
			PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(PlayerPrefs.GetInt(MyGamePrefs.Total_Coins),null);




		//All values Summary
		iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",Coins_TD,"time",1,
		                                       "delay",1,"easetype",iTween.EaseType.linear,"onupdate","LoadText_TDCoins",
		                                       "oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
		
		// Coin labels follow the stat counters at half-second steps from 1 to 3 seconds, and the
		// total lands at 3 together with the mission reward.
		iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",Coins_OT,"time",1,
		                                       "delay",1.5,"easetype",iTween.EaseType.linear,"onupdate","LoadText_OTCoins",
		                                       "oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
		
		iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",Coins_HS,"time",1,
		                                       "delay",2,"easetype",iTween.EaseType.linear,"onupdate","LoadText_HSDCoins",
		                                       "oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
		
		iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",Coins_OD,"time",1,
		                                       "delay",2.5,"easetype",iTween.EaseType.linear,"onupdate","LoadText_ODDCoins",
		                                       "oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
		
		iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",Coins_Total,"time",1,
		                                       "delay",3,"easetype",iTween.EaseType.linear,"onupdate","LoadText_TotCoins",
		                                       "oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
	}


	/// <summary>
	/// Recounts only the total label from zero with no delay; the saved coin balance is not changed
	/// here.
	/// </summary>
	public void DoubleReward_TxtUpdate(int value_Double)
	{
		iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",value_Double,"time",1,
		                                       "delay",0,"easetype",iTween.EaseType.linear,"onupdate","LoadText_TotCoins",
		                                       "oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
	}


	public void LoadText_TDCoins (int Value)
	{
		Text_TDCoins.text = string.Empty + Value;
	}
	public void LoadText_OTCoins (int Value)
	{
		Text_OTCoins.text = string.Empty + Value;
	}
	public void LoadText_HSDCoins (int Value)
	{
		Text_HSCoins.text = string.Empty + Value;
	}
	public void LoadText_ODDCoins (int Value)
	{
		Text_ODCoins.text = string.Empty + Value;
	}
	public void LoadText_TotCoins (int Value)
	{
		Text_TotalCoins.text = string.Empty + Value;
	}		
	public void LoadText_MACoins (int Value)
	{
		Text_MACoins.text = string.Empty + Value;
	}	
	
	public void LoadText_Score (int Value)
	{
		Text_Score.text = string.Empty + Value;
	}
	public void LoadText_TotalDist (float Value)
	{
		// Distance shows two decimals, so 3.456 becomes 3.46km.
		Text_TotalDist.text = string.Empty + Math.Round(Value,2) + "km";
	}
	public void LoadText_CloseOT (int Value)
	{
		Text_CloseOvertakes.text = string.Empty + Value;
	}
	public void LoadText_HS (float Value)
	{
		// High-speed time shows one decimal, so 12.74 becomes 12.7 Sec.
		Text_HighSpeed.text = string.Empty + Math.Round(Value,1) + " Sec";
	}
	public void LoadText_OD (float Value)
	{
		Text_OppDirection.text = string.Empty + Math.Round(Value,1) + " Sec";
	}




	/// <summary>
	/// Each threshold is checked on its own, so unlocks are cumulative: a saved count of 9 sets
	/// EndlessStatus at 3, HighWayStatus at 5, TimeTrailStatus at 7 and SnowLandStatus at 9. Flags
	/// are only ever set to true here, never cleared.
	/// </summary>
	public void CheckModeUnlock ()
	{
		if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) >=3)
		{
			PlayerPrefs.SetString(MyGamePrefs.EndlessStatus,"true");
		}
		if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) >=7)
		{
			PlayerPrefs.SetString(MyGamePrefs.TimeTrailStatus,"true");
		}
		if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) >=11)
		{
			PlayerPrefs.SetString(MyGamePrefs.FreeRideStatus,"true");
		}
		if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) >=5)
		{
			PlayerPrefs.SetString(MyGamePrefs.HighWayStatus,"true");
		}
		if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) >=9)
		{
			PlayerPrefs.SetString(MyGamePrefs.SnowLandStatus,"true");
		}
		if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) >=13)
		{
			PlayerPrefs.SetString(MyGamePrefs.DesertStatus,"true");
		}


	}

}
