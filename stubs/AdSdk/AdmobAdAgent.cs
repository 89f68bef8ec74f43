// Plain stand-in for the ad SDK's AdmobAdAgent and AdmobAd, with only what AdmobAdListener calls.
// No ad is shown or loaded and no network is touched: the example or a test plays the ad network
// and fires the events.
public class AdmobAdAgent
{
	public delegate void OnReceiveAd_Delegate();
	public delegate void OnFailedToReceiveAd_Delegate(string err);
	public delegate void OnPresentScreen_Delegate();
	public delegate void OnDismissScreen_Delegate();
	public delegate void OnLeaveApplication_Delegate();
	public delegate void OnReceiveAdInterstitial_Delegate();
	public delegate void OnFailedToReceiveAdInterstitial_Delegate(string err);
	public delegate void OnPresentScreenInterstitial_Delegate();
	public delegate void OnDismissScreenInterstitial_Delegate();
	public delegate void OnLeaveApplicationInterstitial_Delegate();
	public delegate void OnAdShown_Delegate();
	public delegate void OnAdHidden_Delegate();

	public static OnReceiveAd_Delegate OnReceiveAd;
	public static OnFailedToReceiveAd_Delegate OnFailedToReceiveAd;
	public static OnPresentScreen_Delegate OnPresentScreen;
	public static OnDismissScreen_Delegate OnDismissScreen;
	public static OnLeaveApplication_Delegate OnLeaveApplication;
	public static OnReceiveAdInterstitial_Delegate OnReceiveAdInterstitial;
	public static OnFailedToReceiveAdInterstitial_Delegate OnFailedToReceiveAdInterstitial;
	public static OnPresentScreenInterstitial_Delegate OnPresentScreenInterstitial;
	public static OnDismissScreenInterstitial_Delegate OnDismissScreenInterstitial;
	public static OnLeaveApplicationInterstitial_Delegate OnLeaveApplicationInterstitial;
	public static OnAdShown_Delegate OnAdShown;
	public static OnAdHidden_Delegate OnAdHidden;

	/// <summary>
	/// The first call keeps obj through level loads and sets instanceFound; a later call destroys obj,
	/// so one listener lives. The listener passes null as the third argument; nothing reads it.
	/// </summary>
	public static void RetainGameObject(ref bool instanceFound, UnityEngine.GameObject obj, object unused)
	{
		if (instanceFound)
		{
			UnityEngine.Object.Destroy(obj);
			return;
		}
		UnityEngine.Object.DontDestroyOnLoad(obj);
		instanceFound = true;
	}
}

public class AdmobAd
{
	private static AdmobAd instance;

	/// <summary>The game's one AdmobAd, made on the first call.</summary>
	public static AdmobAd Instance()
	{
		if (AdmobAd.instance == null)
		{
			AdmobAd.instance = new AdmobAd();
		}
		return AdmobAd.instance;
	}
}
