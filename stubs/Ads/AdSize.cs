// Stand-in for Google Mobile Ads: AdSize, the banner sizes the game uses.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
        public static readonly AdSize MediumRectangle = new AdSize();

        private AdSize()
        {
        }
    }
}
