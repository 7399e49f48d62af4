/// <summary>
/// Game event names for daily rewards, matches, received network data, card upgrades and rewarded
/// ads.
/// </summary>
public enum GameEventCode
{
    DailyReward_Claim,
    DailyReward_ClaimFinished,
    Match_Result,
    Network_ReceivedDailyRewardConfig,
    Network_ReceivedDailyRewardPlayerData,
    Network_ReceivedRewardedAdConfig,
    PlayerCardUpgrades_CardUpgraded,
    RewardedAd_FlowCompleted,
}
