/// <summary>
/// States of a mission flag: 0 is invalid, 1 is rewarded and 2 is finished.
/// </summary>
public enum EMissionFlag
{
    MissionFlag_Invalid = 0,
    MissionFlag_Reward = 1,
    MissionFlag_Finished = 2,
}
