/// <summary>
/// Time left on each rented weapon.
/// </summary>
public static class PRent {
	/// <summary>
	/// Each weapon's rent is three separate static counters (days, hours and minutes), all zero
	/// until assigned, as static ints are.
	/// </summary>
	public static int RentAK47ModDays, RentAK47ModHours, RentAK47ModMinutes;
	public static int RentM14ModDays, RentM14ModHours, RentM14ModMinutes;
	public static int RentMP5ModDays, RentMP5ModHours, RentMP5ModMinutes;
	public static int RentUZIModDays, RentUZIModHours, RentUZIModMinutes;
	public static int RentAKSUDays, RentAKSUHours, RentAKSUMinutes;
	public static int RentSWDDays, RentSWDHours, RentSWDMinutes;
}
