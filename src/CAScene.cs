/// <summary>
/// The ad scene that a successful ad request hands on.
/// </summary>
public class CAScene {
}
