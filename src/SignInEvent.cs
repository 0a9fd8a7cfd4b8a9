/// <summary>
/// Sign-in events tagged as none, leaderboard or achievement.
/// </summary>
public enum SignInEvent
{
    None = 0,
    LeaderBoard = 1,
    Achievement = 2,
}
