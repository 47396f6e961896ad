// Stand-in for Google Mobile Ads: BannerView. No network and nothing drawn; it keeps its state.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public string AdUnitId { get; private set; }
        public AdSize Size { get; private set; }
        public AdPosition Position { get; private set; }
        /// <summary>The test devices of the last loaded request, or null before LoadAd.</summary>
        public List<string> TestDevices { get; private set; }
        public bool IsLoaded { get; private set; }
        public bool IsShown { get; private set; }
        public bool IsDestroyed { get; private set; }

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            AdUnitId = adUnitId;
            Size = size;
            Position = position;
        }

        public void LoadAd(AdRequest request)
        {
            TestDevices = request.TestDevices;
            IsLoaded = true;
        }

        public void Show()
        {
            IsShown = true;
        }

        public void Hide()
        {
            IsShown = false;
        }

        public void Destroy()
        {
            IsShown = false;
            IsDestroyed = true;
        }
    }
}
