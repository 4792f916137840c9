/*
 * Holds the store-page link, built once from the application's bundle identifier.
 */
using UnityEngine;

public class StaticWord {
	//store page
	public static string androidMarket = "market://details?id=" + Application.bundleIdentifier;
}
