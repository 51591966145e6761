// Google 移动广告插件（GoogleMobileAd）的替身：不显示广告，只有横幅的显示状态和插页广告事件
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdBanner
{
	public int height;
	public bool IsOnScreen;
	public void Show() { IsOnScreen = true; }
	public void Hide() { IsOnScreen = false; }
}

//按事件名称通知监听者
public class GoogleMobileAdController
{
	Dictionary<string, List<System.Action>> listeners = new Dictionary<string, List<System.Action>>();

	public void addEventListener(string name, System.Action handler)
	{
		if (!listeners.ContainsKey(name)) listeners[name] = new List<System.Action>();
		listeners[name].Add(handler);
	}

	public void dispatch(string name)
	{
		if (listeners.ContainsKey(name))
			foreach (System.Action handler in listeners[name]) handler();
	}
}

public static class GoogleMobileAd
{
	public static GoogleMobileAdController controller = new GoogleMobileAdController();

	public static void Init(string androidBannerId, string iosBannerId) {}
	public static void SetInterstisialsUnitID(string androidId, string iosId) {}
	public static void AddTestDevice(string deviceId) {}

	//横幅一出现就在屏幕上，高度为智能横幅的 50
	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		return new GoogleMobileAdBanner { height = 50, IsOnScreen = true };
	}

	/// <summary>
	/// This stub fires the loaded and opened events at once without fetching or showing any ad,
	/// unlike the plugin, which loads ads over the network.
	/// </summary>
	public static void LoadInterstitialAd() { controller.dispatch("on_interstitial_ad_loaded"); }
	public static void ShowInterstitialAd() { controller.dispatch("on_interstitial_ad_opened"); }
}
