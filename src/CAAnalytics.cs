/// <summary>
/// Three analytics back ends numbered 1 to 3, so a zero value names none.
/// </summary>
public enum CAAnalytics
{
    FireBaseAnalytics = 1,
    GoogleAnalytics = 2,
    FlurryAnalytics = 3,
}
