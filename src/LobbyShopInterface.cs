/// <summary>
/// The lobby shop's state: which category is open.
/// </summary>
public class LobbyShopInterface {
	public enum MyCategory {None, Weapon}
	public MyCategory SelectedCategory = MyCategory.Weapon;
}
