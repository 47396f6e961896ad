/*
 * Creates an AdMob InterstitialAd for the configured ID and loads it with each given test device
 * ID added, then shows or destroys it on request; Show and OnDestroy need Init to have set Self.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using AdSettings.Admob;

namespace Ad.Admob
{
    public class AdmobInterstitial : MonoBehaviour
    {
        public InterstitialAd Self { get; private set; }

        public void Init(string[] testids, AdFullScreenInfo info)
        {
            Self = new InterstitialAd(info.GetID);
            var builder = new AdRequest.Builder();
            for (int i = 0; i < testids.Length; i++)
            {
                builder.AddTestDevice(testids[i]);
            }
            Self.LoadAd(builder.Build());
        }

        public void Show()
        {
            Self.Show();
        }

        void OnDestroy()
        {
            Self.Destroy();
        }
    }
}
