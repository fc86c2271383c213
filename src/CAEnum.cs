/// <summary>
/// Two small enums: reward kinds (coins or other) and billboard render orientations.
/// </summary>
public enum RewardTypes{
	Coins = 0,
	Other = 1,
}
public enum RenderBillBoardType{
	Normal = 0,
	Horizontal = 1,
	Vertical = 2,
}
