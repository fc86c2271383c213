/*
 * Two in-app purchase engagement kinds: end card (0) and overlay (1).
 */
namespace AdColony
{
    public enum AdsIAPEngagementType
    {
        AdColonyIAPEngagementEndCard,
        AdColonyIAPEngagementOverlay
    }
}
