/// <summary>
/// A user stat that PShop.AddToUserData can add to.
/// </summary>
public enum DataType {DeathTotal}
