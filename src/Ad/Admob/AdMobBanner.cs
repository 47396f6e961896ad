/*
 * Builds and loads an AdMob BannerView from an AdBaseBanner's ID, size and position, adding each
 * given test device ID to the request, then forwards show, hide and destroy to it.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using AdSettings.Admob;

namespace Ad.Admob
{
    public class AdmobBanner : MonoBehaviour
    {
        public BannerView Self { get; private set; }
        private AdSize adsize;
        private AdPosition point;

        public void Init(string[] testids, AdBaseBanner info)
        {
            // STANDARD maps to AdSize.Banner and RECTANGLE to MediumRectangle; any other size
            // leaves adsize unchanged.
            if (info.GetSize == BannerSize.STANDARD)
            {
                adsize = AdSize.Banner;
            }
            else if (info.GetSize == BannerSize.RECTANGLE)
            {
                adsize = AdSize.MediumRectangle;
            }

            // TOP_CENTER, CENTER and BOTTOM_CENTER map to Top, Center and Bottom; any other point
            // leaves the earlier position.
            if (info.GetPoint == Point.TOP_CENTER)
            {
                point = AdPosition.Top;
            }
            else if (info.GetPoint == Point.CENTER)
            {
                point = AdPosition.Center;
            }
            else if (info.GetPoint == Point.BOTTOM_CENTER)
            {
                point = AdPosition.Bottom;
            }

            Self = new BannerView(info.GetID, adsize, point);
            var builder = new AdRequest.Builder();
            for (int i = 0; i < testids.Length; i++)
            {
                builder.AddTestDevice(testids[i]);
            }
            Self.LoadAd(builder.Build());
        }

        /// <summary>
        /// Show, Hide and OnDestroy all use Self, so Init must have run first.
        /// </summary>
        public void Show()
        {
            Self.Show();
        }

        public void Hide()
        {
            Self.Hide();
        }

        void OnDestroy()
        {
            Self.Destroy();
        }
    }
}
