/*
 * Holds static iOS identifiers and App Store links; LoadAdNetworks has an empty body, so calling
 * it sets up no ads.
 */
using UnityEngine;

public class AdNetworkID_IOS {
	
	public static string ADMOB_ID = "YOUR_ADMOB_BANNER_ID";
	public static string ADMOB_TEST_ID = string.Empty;
	public static string ADMOB_INTERSTITIAL = "YOUR_ADMOB_INTERSTITIAL_ID";
	public static string PACKAGE_NAME = "com.examplestudio.commercial.transport.city.driver";
	public static string CHARTBOOST_ID = "YOUR_CHARTBOOST_APP_ID";
	public static string CHARTBOOST_SIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";
	/// <summary>
	/// APP_STORE_URL and RATE_URL hold the same link.
	/// </summary>
	public static string APP_STORE_URL = "https://itunes.apple.com/us/app/commercial-transport-city/idYOUR_APP_ID?ls=1&mt=8";

	public static string MORE_APPS_URL = "https://itunes.apple.com/us/artist/example-developer/idYOUR_ARTIST_ID";
	public static string RATE_URL = "https://itunes.apple.com/us/app/commercial-transport-city/idYOUR_APP_ID?ls=1&mt=8";
	public static int APP_ID = 0;

	/// <summary>
	/// APP_PACKAGE_IOS repeats the value of PACKAGE_NAME.
	/// </summary>
	public static string APP_PACKAGE_IOS = "com.examplestudio.commercial.transport.city.driver";


	public static void LoadAdNetworks()
	{

	}


}
