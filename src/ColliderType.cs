/// <summary>
/// Six collider roles: right and left hand, right and left kick, sword and base.
/// </summary>
public enum ColliderType { RightHand, LeftHand, RightKick, LeftKick, Sword, Base }
