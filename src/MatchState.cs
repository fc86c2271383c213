/// <summary>
/// Match flags where HasSymbolAndMatch (3) equals HasSymbol | HasMatch (1 | 2).
/// </summary>
internal enum MatchState
{
    HasSymbol = 1,
    HasMatch = 2,
    HasSymbolAndMatch = 3,
}
