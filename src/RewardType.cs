/// <summary>
/// Reward kinds passed to rewarded video calls, such as coins, unlock or resume.
/// </summary>
public enum RewardType
{
    None = 0,
    Coins = 1,
    Unlock = 2,
    WatchToResume = 3,
    DoubleReward = 4,
    coins1000 = 5,
}
