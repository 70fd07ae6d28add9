/// <summary>
/// The player's body skin. Its int value is sent over the network, so the order must not change.
/// </summary>
public enum PlayerSkin {Soldier, SoldierGirl, Ranger, Sniper, Specnaz, Pool, Mortal, Anime}
