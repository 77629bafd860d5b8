/// <summary>
/// Claim state of a reward: not claimable, claimable (red point), already claimed.
/// </summary>
public enum EMissionFlag
{
    MissionFlag_Invalid = 0,
    MissionFlag_Reward = 1,
    MissionFlag_Finished = 2,
}
