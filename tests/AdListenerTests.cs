/*
 * Drives AdmobAdListener by invoking AdmobAdAgent's static delegates directly, as the ad network
 * would. FireAll redirects Console.Out, which the stub's Debug.Log writes to, so each test can
 * compare the exact logged text. Every test gets the listener through Listener, so they all share
 * one. The Level constructor's LoadLevel clears every other object before each test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class AdListenerTests : Level
{
	// AdmobAdListener keeps one listener for the whole run: the first one made here.
	private static AdmobAdListener kept;

	private static AdmobAdListener Listener() => kept ??= new GameObject("Ad Listener").AddComponent<AdmobAdListener>();

	/// <summary>Fires the twelve events as the ad network would, and returns what was logged.</summary>
	private static string FireAll()
	{
		// Each call adds an active Loading, because the dismissed-interstitial event deactivates
		// one, as DismissedInterstitialHidesLoading checks.
		new GameObject("Loading");
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// The null-conditional calls skip an event that has no handler instead of throwing, so a
		// missing subscription shows up as a missing line in the comparison.
		AdmobAdAgent.OnReceiveAd?.Invoke();
		AdmobAdAgent.OnFailedToReceiveAd?.Invoke("no fill");
		AdmobAdAgent.OnPresentScreen?.Invoke();
		AdmobAdAgent.OnDismissScreen?.Invoke();
		AdmobAdAgent.OnLeaveApplication?.Invoke();
		AdmobAdAgent.OnReceiveAdInterstitial?.Invoke();
		AdmobAdAgent.OnFailedToReceiveAdInterstitial?.Invoke("no fill");
		AdmobAdAgent.OnPresentScreenInterstitial?.Invoke();
		AdmobAdAgent.OnDismissScreenInterstitial?.Invoke();
		AdmobAdAgent.OnLeaveApplicationInterstitial?.Invoke();
		AdmobAdAgent.OnAdShown?.Invoke();
		AdmobAdAgent.OnAdHidden?.Invoke();
		Console.SetOut(console);
		return log.ToString();
	}

	[Fact]
	public void EachEventIsLoggedOnceWhileDebugIsOnAndTheListenerEnabled()
	{
		string[] events = { "OnReceiveAd", "OnFailedToReceiveAd", "OnPresentScreen", "OnDismissScreen", "OnLeaveApplication", "OnReceiveAdInterstitial", "OnFailedToReceiveAdInterstitial", "OnPresentScreenInterstitial", "OnDismissScreenInterstitial", "OnLeaveApplicationInterstitial", "OnAdShown", "OnAdHidden" };
		// For "OnFailedToReceiveAd" this gives "AdmobAdListener - OnFailedToReceiveAd() Fired.
		// Error: no fill" and a newline. The ten events without an error argument end at "Fired.".
		string expected = string.Concat(events.Select(e => "AdmobAdListener - " + e + "() Fired." + (e.StartsWith("OnFailed") ? " Error: no fill" : "") + Environment.NewLine));
		AdmobAdListener listener = Listener();
		Assert.Equal(expected, FireAll());
		listener.debug = false;
		Assert.Equal("", FireAll());
		listener.debug = true;
		// SetActive(false) sends OnDisable to the listener. The later SetActive(true) sends
		// OnEnable again without a second Awake, and after that full logging is expected back.
		listener.gameObject.SetActive(false);
		Assert.Equal("", FireAll());
		listener.gameObject.SetActive(true);
		Assert.Equal(expected, FireAll());
	}

	[Fact]
	public void DismissedInterstitialHidesLoading()
	{
		Listener();
		GameObject loading = new GameObject("Loading");
		AdmobAdAgent.OnDismissScreenInterstitial();
		Assert.False(loading.activeSelf);
	}

	[Fact]
	public void FirstListenerIsKeptOverLevelLoadsAndALaterOneDestroyed()
	{
		AdmobAdListener first = Listener();
		Application.LoadLevel("Next");
		AdmobAdListener later = new GameObject("Ad Listener").AddComponent<AdmobAdListener>();
		// Destroy only marks the object, and Engine.Frame removes it at the frame's end, so the
		// later listener reads as destroyed only after this frame.
		Frames(1);
		Assert.False(later);
		Assert.True(first);
		// Find returns the first active object of that name, and the later one has left the object
		// list, so the object found must be the first listener's.
		Assert.Same(first.gameObject, GameObject.Find("Ad Listener"));
	}
}
