// Stand-ins for the game's native plugins: the ad/analytics SDK wrapper (TalkingDataGA), AppsFlyer, the
// Android permission plugin (UniAndroidPermission), the native dialog plugin (NativeDialogs) and the
// DarkTonic.MasterAudio namespace. Each logs the call it gets. An ad is never shown and grants nothing: the
// SDK's answer is a callback into the game, which the host's `call` command gives. Not the real plugins.
using System;
using UnityEngine;

namespace DarkTonic.MasterAudio { /** <summary>Only so that the namespace exists.</summary> */ public static class MasterAudioNamespace { } }

public static class TalkingDataGA
{
	public static void DoCallAD(string s) { Debug.Log("[TalkingDataGA] DoCallAD " + s); }
	public static void DoCallAD_Jili(string s) { Debug.Log("[TalkingDataGA] DoCallAD_Jili " + s); }
	public static void ShowMidAD() { Debug.Log("[TalkingDataGA] ShowMidAD"); }
	public static void DoSDKCallQuit() { Debug.Log("[TalkingDataGA] DoSDKCallQuit"); }
}

public static class AppsFlyer
{
	public static void init(string devKey) { Debug.Log("[AppsFlyer] init " + devKey); }
	public static void setAppID(string appleAppId) { Debug.Log("[AppsFlyer] setAppID " + appleAppId); }
	public static void loadConversionData(string callbackObject, string callbackMethod, string callbackFailedMethod)
	{
		Debug.Log("[AppsFlyer] loadConversionData " + callbackObject + "." + callbackMethod + " / " + callbackFailedMethod);
	}
}

public enum AndroidPermission { WRITE_EXTERNAL_STORAGE = 0 }

/// <summary>The device grants the permission: onAllow is called.</summary>
public static class UniAndroidPermission
{
	public static void RequestPremission(AndroidPermission permission, Action onAllow = null, Action onDeny = null)
	{
		Debug.Log("[UniAndroidPermission] request " + permission + ": granted");
		onAllow?.Invoke();
	}
}

/// <summary>A native message box: logged; nobody presses its buttons here.</summary>
public class NativeDialogs
{
	public static NativeDialogs Instance { get; } = new NativeDialogs();
	public void ShowMessageBox(string title, string message, string[] buttons, bool cancelable, Action<string> callback)
	{
		Debug.Log("[NativeDialogs] " + title + " " + message + " [" + string.Join(", ", buttons) + "]");
	}
}
