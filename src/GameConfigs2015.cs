using Parse;

/// <summary>
/// The install referrer and the Parse objects the analytics counters go to (InitializeParseUser
/// counts level and "claims" events in myOthers, StoreManager coin purchases in myPurchases). Each
/// object is saved on its first count.
/// </summary>
public static class GameConfigs2015
{
	/// <summary>The install referrer; none here, so InitializeParseUser saves none.</summary>
	public static string myReferrer = string.Empty;
	public static ParseObject myOthers = new ParseObject("Others");
	public static ParseObject myPurchases = new ParseObject("Purchases");
}
