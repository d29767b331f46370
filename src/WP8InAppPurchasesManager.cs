using System.Collections.Generic;

public class WP8ProductTemplate {
}

/// <summary>
/// Holds the store's products. Nothing has been sold here, so the list starts empty.
/// </summary>
public class WP8InAppPurchasesManager : WPN_Singletone<WP8InAppPurchasesManager> {

	public List<WP8ProductTemplate> products = new List<WP8ProductTemplate>();
}
