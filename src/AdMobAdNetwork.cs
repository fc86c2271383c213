/*
 * Defines enums for the banner network, banner sizes, ad queue order, the requested ad kind and
 * request progress, plus a callback interface for ad requests. AMNetworkResponseInterface receives
 * a CAScene on success, but only the ad type and scene id on failure. Several enums carry explicit
 * values that do not start at zero.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public enum AdNetworkTypeBanner{
	ADMOBBANNER = 28,
}
public enum Promo{
	Banner = 0,
	Frame = 1,
}
public enum Developers{
    ObbeRix = 0,
    Dradenor = 1,
    PrisaTo = 2,
    MelriRa = 3,
    JalviRio =4,
}
public enum AdmobBannerSize{
	Banner =1,
	MediumRectangle = 2, 
	IABBanner = 3,
	Leaderboard = 4,
	SmartBanner = 5,

}
public enum AdNetworkQueueType{
	RoundRobin =1,
	Priority = 2,
}
public enum RequestedAdType{
	InterstitialAd = 1,
	RewardedVideoAd = 2,
}
public enum RequestState{
	Idle = 1,
	Requested =2,
	Completed = 3,
	Failed = 4
}
public interface AMNetworkResponseInterface{
	void OnRequestSucceedWithScene(RequestedAdType requestedAdType,int sceneID,CAScene scene);
	void OnRequestFailed(RequestedAdType requestedAdType,int sceneID);
}
public enum NativeAds
{
    ADMOBNATIVEAD = 27
}
public enum Platform
{
    Google = 41,
    Apple = 42,
    Amazon = 43,
}
