/*
 * Holds app-wide links and feature flags in static fields that start at built-in defaults and are
 * overwritten from Unity Remote Settings. Running forceRemoteSettingsUpdateAsync as a coroutine
 * subscribes HandleRemoteUpdate once and requests a fresh fetch. When the Updated event fires,
 * every field is reloaded, each falling back to its default if the key is absent. Readers use the
 * public fields directly and see defaults until the first update arrives.
 */
using UnityEngine;
using System.Collections;


public class RemoteSettingsManager {
	public static string DEFAULT_TIMESTAMP_URI = "http://api.gamestudio.example:5000/timestamp/";
	private static string DEFAULT_FEEDBACK_URI = "http://api.gamestudio.example:5000/feedback/";
	private static string DEFAULT_PROMO_URI = "http://api.gamestudio.example:5000/promo/";
	public static string DEFAULT_PLAY_STORE_URI = "https://play.google.com/store/apps/details?id=com.example.leaguemanager";
	public static string DEFAULT_WEBSITE_URI = "http://www.gamestudio.example";
	public static string DEFAULT_FB_PAGE_URI = "https://www.facebook.com/ExampleGameStudio";
	public static string DEFAULT_TWITTER_URI = "https://twitter.com/ExampleGameStudio";

	public static bool isInstantiated = false;
	public static bool showRateUs = true;
	public static string feedbackURI = DEFAULT_FEEDBACK_URI;
	public static string promoURI = DEFAULT_PROMO_URI;
	public static string playStoreURI = DEFAULT_PLAY_STORE_URI;
	public static string websiteURI = DEFAULT_WEBSITE_URI;
	public static string fbPageURI = DEFAULT_FB_PAGE_URI;
	public static string twitterURI = DEFAULT_TWITTER_URI;
	public static bool enableSocialInvestments = false;

	private static void Instantiate() {
		if (!isInstantiated) {
			// isInstantiated keeps repeated coroutine runs from adding duplicate subscriptions.
			RemoteSettings.Updated += HandleRemoteUpdate;

			isInstantiated = true;
		}
	}

	public static IEnumerator forceRemoteSettingsUpdateAsync() {
		Instantiate ();
		RemoteSettings.ForceUpdate ();

		// The fetch completes later through the Updated event, so the coroutine ending does not
		// mean the fields have changed.
		yield return null;
	}

	private static void HandleRemoteUpdate() {
		showRateUs = RemoteSettings.GetBool ("show_rate_us", true);
		feedbackURI = RemoteSettings.GetString ("feedback_uri", DEFAULT_FEEDBACK_URI);
		promoURI = RemoteSettings.GetString ("promo_uri", DEFAULT_PROMO_URI);
		playStoreURI = RemoteSettings.GetString ("play_uri", DEFAULT_PLAY_STORE_URI);
		websiteURI = RemoteSettings.GetString ("website_uri", DEFAULT_WEBSITE_URI);
		fbPageURI = RemoteSettings.GetString ("fb_page_uri", DEFAULT_FB_PAGE_URI);
		twitterURI = RemoteSettings.GetString ("twitter_uri", DEFAULT_TWITTER_URI);
		enableSocialInvestments = RemoteSettings.GetBool ("enable_social_investments", false);
	}
}
