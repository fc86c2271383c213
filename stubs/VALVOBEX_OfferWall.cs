// Stand-in for the ad service's offer wall: no ad network is reachable here, so it never has a
// rewarded video ready and offers nothing.
using UnityEngine;

/// <summary>
/// The offer wall's rewarded videos.
/// </summary>
public class VALVOBEX_OfferWall : MonoBehaviour {
    public static VALVOBEX_OfferWall Instance { get; private set; }

    void Awake() {
        Instance = this;
    }

    public void CheckRewardedVideo() {
        Debug.Log("offer wall: no rewarded video is ready, nothing offered");
    }
}
