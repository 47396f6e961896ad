// Stand-in for Google Mobile Ads: InterstitialAd. No network and nothing drawn; it counts the shows.
namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        public string AdUnitId { get; private set; }
        public bool IsLoaded { get; private set; }
        public int ShowCount { get; private set; }
        public bool IsDestroyed { get; private set; }

        public InterstitialAd(string adUnitId)
        {
            AdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            IsLoaded = true;
        }

        /// <summary>
        /// Counts a show only for a loaded ad that is not destroyed, as an unloaded ad shows nothing.
        /// </summary>
        public void Show()
        {
            if (IsLoaded && !IsDestroyed)
            {
                ShowCount++;
            }
        }

        public void Destroy()
        {
            IsDestroyed = true;
        }
    }
}
