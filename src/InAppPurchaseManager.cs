public class InAppPurchaseManager
{
	// UIInputHandler relies on this order: 0 no ads, 1 all cars, 2 all levels, 3 levels and cars.
	public static string[] allSkus = { "noads", "unlockallcars", "unlockalllevels", "unlockalllevelscars" };
}
