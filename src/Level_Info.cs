using UnityEngine;

/// <summary>
/// One mission: its task, its targets (0 means none of that kind) and its time. Reaching a target
/// completes the level; a timed mission loads the timer when it is shown.
/// </summary>
public class Level_Info : MonoBehaviour
{
	[System.Serializable]
	public class TimeBasedInfo
	{
		public bool mb_IsTimeBased;
		// Seconds each LoadTimer call adds, in order.
		public int[] mi_Timeintervels = new int[0];
	}

	public static Level_Info myScript;
	public string ms_Task;
	public int mi_TargetScore;
	public int mi_TargetNearMiss;
	public int mi_TargetCombo;
	public TimeBasedInfo m_TimeBasedInfo = new TimeBasedInfo();

	void Awake()
	{
		myScript = this;
		PlayAreaManager.myScript.Text_Task.text = ms_Task;
		if (m_TimeBasedInfo.mb_IsTimeBased)
		{
			GameManager.myScript.LoadTimer();
		}
	}

	public void Check_MissionStatus_Score(int score)
	{
		Check_Target(mi_TargetScore, score);
	}

	public void Check_MissionStatus_OverTake(int nearMisses)
	{
		Check_Target(mi_TargetNearMiss, nearMisses);
	}

	public void Check_MissionStatus_Combo(int combos)
	{
		Check_Target(mi_TargetCombo, combos);
	}

	void Check_Target(int target, int value)
	{
		// Only once, and never after the run has ended another way.
		GameManager.GameState state = GameManager.myScript.CurrentGameState;
		if (target > 0 && value >= target && state != GameManager.GameState.LevelComplete && state != GameManager.GameState.LevelFail)
		{
			GameManager.myScript.Text_MissionState.text = "Mission Complete";
			GameManager.myScript.LevelComplete_In();
		}
	}
}
