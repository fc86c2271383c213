/// <summary>
/// Analytics choices with explicit values: 0 for none, then 16 and 17.
/// </summary>
public enum Analytics
{
    NoAnalytics = 0,
    Google = 16,
    Flurry = 17
}
