/// <summary>
/// Where a CelebrationReward comes from. Only MysteryBox rewards are rolled from the box config;
/// the default (0) is a reward stored as given.
/// </summary>
public enum CelebrationRewardOrigin : int {
    MysteryBox = 1,
}
