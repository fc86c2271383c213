/*
 * Three status bar handling options: ignore it, respect its buttons, or respect it.
 */
namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect,
	}
}
