/// <summary>
/// Holds fixed string keys for interstitial and rewarded ads, their failover entries, and the
/// "isRtb" key.
/// </summary>
public static class AmConstants {

    public const string Interstitial_Hash_Key = "interstitialAd";
    public const string Rewarded_Hash_Key = "RewardedAd";
    public const string Interstitial_Failover_Hash_Key = "interstitialFailover";
    public const string Rewarded_Failover_Hash_Key = "rewardedFailover";
    public const string RTBKey = "isRtb";

}
