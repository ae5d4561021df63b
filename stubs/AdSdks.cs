// Stand-ins for the ad plug-ins: each call prints what it did.
using System;

/// <summary>
/// Each call only prints one line and does nothing else.
/// </summary>
public static class AppTrackerAndroid
{
	public static void startSession (string key) { Console.WriteLine ("AppTracker: session started with " + key); }
	public static void loadModuleToCache (string placement) { Console.WriteLine ("AppTracker: cached " + placement); }
	public static void loadModule (string placement) { Console.WriteLine ("AppTracker: shown " + placement); }
}

public static class AdBuddizBinding { public static void ShowAd () { Console.WriteLine ("AdBuddiz: ad shown"); } }

public static class InMobiAndroid
{
	public static void showInterstitial () { Console.WriteLine ("InMobi: interstitial shown"); }
	public static void destroyBanner () { Console.WriteLine ("InMobi: banner destroyed"); }
}
