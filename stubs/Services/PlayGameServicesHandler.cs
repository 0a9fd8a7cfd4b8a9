// Stand-in for the game services handler (sign-in, achievements, leaderboard). No account is
// signed in here; unlocked achievements and pushed scores are printed.
using System;
using UnityEngine;

public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;

	public delegate void SignInStatus(bool isSignedIn);
	public static event SignInStatus PlayGamesSignInEvent;

	// Achievements the game names by number, from its generated id list.
	static readonly string[] numberedAchievements = { GPGSIds.acheivement_welcome };

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public bool IsSignedIn()
	{
		// There is no account on this device to sign in with.
		return false;
	}

	public void UnlockAchievement(int achievementNumber)
	{
		UnlockAchievement(numberedAchievements[achievementNumber]);
	}

	public void UnlockAchievement(string achievementId)
	{
		Debug.Log("[play games] achievement unlocked: " + achievementId);
	}

	public void PushScoreToLeaderBoard(long score, Action<bool> onDone)
	{
		Debug.Log("[play games] score pushed to leaderboard: " + score);
		if (onDone != null)
		{
			onDone(true);
		}
	}
}
