/*
 * Keeps one persistent ad component, reached through the static inter property, which builds it on
 * first use and keeps it across scene loads. Init creates the bottom-centred banner that Hide,
 * Show and ADHight read, and starts the first interstitial load; until Init runs they do nothing
 * or return 0. The opened listener requests the next interstitial.
 */
using UnityEngine;

public class ADManger : MonoBehaviour 
{
	string androidBanner = "ca-app-pub-0000000000000000/ANDROID_BANNER_ID";
	string androidInterstitial = "ca-app-pub-0000000000000000/ANDROID_INTERSTITIAL_ID";
	
	string iosBanner = "ca-app-pub-0000000000000000/IOS_BANNER_ID";
	string iosInterstitial = "ca-app-pub-0000000000000000/IOS_INTERSTITIAL_ID";
	
	bool IsInterstisialsAdReady = false;
	GoogleMobileAdBanner banner1;

	/// <summary>
	/// Scales the banner height to a 1280-high reference with integer math: height 100 on a
	/// 640-high screen gives 200, doubled to 400 on iPhone unless the screen is 1024 high.
	/// </summary>
	public static int ADHight
	{
		get
		{
			if (inter.banner1 == null) {
				return 0;
			}
			if (inter.banner1.IsOnScreen == false) {
				return 0;
			}
			
			var hight = inter.banner1.height * 1280 / Screen.height;
			if (Application.platform == RuntimePlatform.IPhonePlayer && Screen.height != 1024)
			{
				hight *= 2;
			}
			return hight;
		}
	}


	private static ADManger _inter;
	public static ADManger inter
	{
		get
		{
			// The first access creates a GameObject holding the component.
			if (_inter == null)
			{
				GameObject tmp = new GameObject ();
				tmp.AddComponent<ADManger> ();
				DontDestroyOnLoad(tmp);
				_inter = tmp.GetComponent<ADManger> ();
			}
			return _inter;
		}
	}

	public void Init()
	{
		GoogleMobileAd.Init(androidBanner, iosBanner);
		GoogleMobileAd.SetInterstisialsUnitID(androidInterstitial, iosInterstitial);
		GoogleMobileAd.AddTestDevice("TEST_DEVICE_ID");
		GoogleMobileAd.controller.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
		GoogleMobileAd.controller.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
		banner1 = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
		GoogleMobileAd.LoadInterstitialAd();
	}

	void OnLevelWasLoaded()
	{
		// Recreates the banner after a scene load only when none exists.
		if (banner1 == null) {
			banner1 = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
		}
	}

	public static void ShowInterstitial()
	{
		GoogleMobileAd.ShowInterstitialAd();
	}

	public static void Hide()
	{
		if (inter.banner1 != null) {
			inter.banner1.Hide ();
		}
	}

	public static void Show()
	{
		if (inter.banner1 != null) {
			inter.banner1.Show ();
		}
	}

	void OnInterstisialsLoaded()
	{
		IsInterstisialsAdReady = true;
	}
	
	void OnInterstisialsOpen()
	{
		IsInterstisialsAdReady = false;
		GoogleMobileAd.LoadInterstitialAd();	//打开后加载下一个插页广告
	}
}
