/*
 * Orientation choices for ads (portrait, landscape or all), numbered 0 to 2.
 */
namespace AdColony
{
    public enum AdOrientationType
    {
        AdColonyOrientationPortrait,
        AdColonyOrientationLandscape,
        AdColonyOrientationAll
    }
}
