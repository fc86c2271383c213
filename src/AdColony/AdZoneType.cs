/*
 * Ad zone kinds (interstitial, banner or native), numbered 0 to 2 in order.
 */
namespace AdColony
{
    public enum AdZoneType
    {
        AdColonyZoneTypeInterstitial,
        AdColonyZoneTypeBanner,
        AdColonyZoneTypeNative
    }
}
