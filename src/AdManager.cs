using System.Collections.Generic;
using UnityEngine;
using Ad.Admob;
using AdSettings.Admob;
using AdSettings.Adfurikun;

/// <summary>
/// Scene ad manager. Awake makes one AdMob banner per settings entry, each on a child object named
/// after its call tag; BannerShow and BannerHide act on them only while IsAd.
/// </summary>
public class AdManager : MonoBehaviour {

	public static bool IsAd;

	[SerializeField]
	private AdAdmobSettings admob;
	[SerializeField]
	private AdAdfurikunSettings adfurikun;

	private List<AdmobBanner> banners = new List<AdmobBanner> ();

	public string[] GetTestIDs {
		get { return admob.GetTestIDInfo; }
	}

	public AdFullScreenInfo GetInterstitialInfo {
		get { return admob.GetInterstitialInfo; }
	}

	public string GetAdfurikunAppID {
		get { return adfurikun.GetAppID; }
	}

	void Awake () {
		string[] testids = admob.GetTestIDInfo;
		CreateBanners (testids, admob.GetTopBannerInfo);
		CreateBanners (testids, admob.GetBottomBannerInfo);
		CreateBanners (testids, admob.GetRectangleInfo);
	}

	private void CreateBanners (string[] testids, List<AdBaseBanner> infos) {
		for (int i = 0; i < infos.Count; i++) {
			GameObject obj = new GameObject (infos [i].GetCallTag);
			obj.transform.parent = transform;
			AdmobBanner banner = obj.AddComponent<AdmobBanner> ();
			banner.Init (testids, infos [i]);
			banners.Add (banner);
		}
	}

	public void BannerShow (string tag) {
		if (!IsAd) {
			return;
		}
		for (int i = 0; i < banners.Count; i++) {
			if (banners [i].name == tag) {
				banners [i].Show ();
			}
		}
	}

	public void BannerHide (string tag) {
		if (!IsAd) {
			return;
		}
		for (int i = 0; i < banners.Count; i++) {
			if (banners [i].name == tag) {
				banners [i].Hide ();
			}
		}
	}
}
