/*
 * Logs each ad event raised through the static events of AdmobAdAgent, for both the plain and the
 * interstitial handlers, and hides a loading object when an interstitial closes. Awake first
 * passes a static flag to AdmobAdAgent.RetainGameObject and then calls AdmobAd.Instance().
 * OnEnable attaches twelve handlers and OnDisable detaches the same twelve, so the listener
 * receives events only while it is enabled. Each handler writes to the console only when debug is
 * set.
 */
using UnityEngine;

public class AdmobAdListener : MonoBehaviour
{
	/// <summary>
	/// When true, which is the default, each handler writes one console line made of this
	/// component's runtime type name and the event name. When false, the handlers do nothing,
	/// except the interstitial-dismiss handler, which still hides Loading.
	/// </summary>
	public bool debug = true;

	/// <summary>
	/// The field is static, so one value is shared by every AdmobAdListener. It is passed by
	/// reference so that RetainGameObject can read it and change it.
	/// </summary>
	private static bool _instanceFound = false;

	private void Awake()
	{
		AdmobAdAgent.RetainGameObject(ref AdmobAdListener._instanceFound, base.gameObject, null);
		AdmobAd.Instance();
	}

	private void OnEnable()
	{
		// Every += here has a matching -= in OnDisable. Removal works with a fresh delegate
		// because delegates compare equal by target and method. Without that removal, the static
		// events would keep calling a disabled or destroyed listener.
		AdmobAdAgent.OnReceiveAd += new AdmobAdAgent.OnReceiveAd_Delegate(OnReceiveAd);
		AdmobAdAgent.OnFailedToReceiveAd += new AdmobAdAgent.OnFailedToReceiveAd_Delegate(OnFailedToReceiveAd);
		AdmobAdAgent.OnPresentScreen += new AdmobAdAgent.OnPresentScreen_Delegate(OnPresentScreen);
		AdmobAdAgent.OnDismissScreen += new AdmobAdAgent.OnDismissScreen_Delegate(OnDismissScreen);
		AdmobAdAgent.OnLeaveApplication += new AdmobAdAgent.OnLeaveApplication_Delegate(OnLeaveApplication);
		AdmobAdAgent.OnReceiveAdInterstitial += new AdmobAdAgent.OnReceiveAdInterstitial_Delegate(OnReceiveAdInterstitial);
		AdmobAdAgent.OnFailedToReceiveAdInterstitial += new AdmobAdAgent.OnFailedToReceiveAdInterstitial_Delegate(OnFailedToReceiveAdInterstitial);
		AdmobAdAgent.OnPresentScreenInterstitial += new AdmobAdAgent.OnPresentScreenInterstitial_Delegate(OnPresentScreenInterstitial);
		AdmobAdAgent.OnDismissScreenInterstitial += new AdmobAdAgent.OnDismissScreenInterstitial_Delegate(OnDismissScreenInterstitial);
		AdmobAdAgent.OnLeaveApplicationInterstitial += new AdmobAdAgent.OnLeaveApplicationInterstitial_Delegate(OnLeaveApplicationInterstitial);
		AdmobAdAgent.OnAdShown += new AdmobAdAgent.OnAdShown_Delegate(OnAdShown);
		AdmobAdAgent.OnAdHidden += new AdmobAdAgent.OnAdHidden_Delegate(OnAdHidden);
	}

	private void OnDisable()
	{
		AdmobAdAgent.OnReceiveAd -= new AdmobAdAgent.OnReceiveAd_Delegate(OnReceiveAd);
		AdmobAdAgent.OnFailedToReceiveAd -= new AdmobAdAgent.OnFailedToReceiveAd_Delegate(OnFailedToReceiveAd);
		AdmobAdAgent.OnPresentScreen -= new AdmobAdAgent.OnPresentScreen_Delegate(OnPresentScreen);
		AdmobAdAgent.OnDismissScreen -= new AdmobAdAgent.OnDismissScreen_Delegate(OnDismissScreen);
		AdmobAdAgent.OnLeaveApplication -= new AdmobAdAgent.OnLeaveApplication_Delegate(OnLeaveApplication);
		AdmobAdAgent.OnReceiveAdInterstitial -= new AdmobAdAgent.OnReceiveAdInterstitial_Delegate(OnReceiveAdInterstitial);
		AdmobAdAgent.OnFailedToReceiveAdInterstitial -= new AdmobAdAgent.OnFailedToReceiveAdInterstitial_Delegate(OnFailedToReceiveAdInterstitial);
		AdmobAdAgent.OnPresentScreenInterstitial -= new AdmobAdAgent.OnPresentScreenInterstitial_Delegate(OnPresentScreenInterstitial);
		AdmobAdAgent.OnDismissScreenInterstitial -= new AdmobAdAgent.OnDismissScreenInterstitial_Delegate(OnDismissScreenInterstitial);
		AdmobAdAgent.OnLeaveApplicationInterstitial -= new AdmobAdAgent.OnLeaveApplicationInterstitial_Delegate(OnLeaveApplicationInterstitial);
		AdmobAdAgent.OnAdShown -= new AdmobAdAgent.OnAdShown_Delegate(OnAdShown);
		AdmobAdAgent.OnAdHidden -= new AdmobAdAgent.OnAdHidden_Delegate(OnAdHidden);
	}

	private void OnReceiveAd()
	{
		if (this.debug)
		{
			Debug.Log(base.GetType().ToString() + " - OnReceiveAd() Fired.");
		}
	}

	private void OnFailedToReceiveAd(string err)
	{
		if (this.debug)
		{
			// The error text from the agent is appended as given, so a null err appears as empty
			// text.
			Debug.Log(base.GetType().ToString() + " - OnFailedToReceiveAd() Fired. Error: " + err);
		}
	}

	private void OnPresentScreen()
	{
		if (this.debug)
		{
			Debug.Log(base.GetType().ToString() + " - OnPresentScreen() Fired.");
		}
	}

	private void OnDismissScreen()
	{
		if (this.debug)
		{
			Debug.Log(base.GetType().ToString() + " - OnDismissScreen() Fired.");
		}
	}

	private void OnLeaveApplication()
	{
		if (this.debug)
		{
			Debug.Log(base.GetType().ToString() + " - OnLeaveApplication() Fired.");
		}
	}

	private void OnReceiveAdInterstitial()
	{
		if (this.debug)
		{
			Debug.Log(base.GetType().ToString() + " - OnReceiveAdInterstitial() Fired.");
		}
	}

	private void OnFailedToReceiveAdInterstitial(string err)
	{
		if (this.debug)
		{
			Debug.Log(base.GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
		}
	}

	private void OnPresentScreenInterstitial()
	{
		if (this.debug)
		{
			Debug.Log(base.GetType().ToString() + " - OnPresentScreenInterstitial() Fired.");
		}
	}

	private void OnDismissScreenInterstitial()
	{
		// This runs before the debug check, so it happens whether or not logging is on.
		// GameObject.Find only sees active objects, so a GameObject named Loading must be active
		// when an interstitial is dismissed.
		GameObject.Find("Loading").SetActive(false);
		if (this.debug)
		{
			Debug.Log(base.GetType().ToString() + " - OnDismissScreenInterstitial() Fired.");
		}
	}

	private void OnLeaveApplicationInterstitial()
	{
		if (this.debug)
		{
			Debug.Log(base.GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired.");
		}
	}

	private void OnAdShown()
	{
		if (this.debug)
		{
			Debug.Log(base.GetType().ToString() + " - OnAdShown() Fired.");
		}
	}

	private void OnAdHidden()
	{
		if (this.debug)
		{
			Debug.Log(base.GetType().ToString() + " - OnAdHidden() Fired.");
		}
	}
}
