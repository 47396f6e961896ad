/*
 * Banner sizes an AdMob settings entry can pick: standard or rectangle.
 */
namespace AdSettings.Admob
{
    public enum BannerSize
    {
        STANDARD,
        RECTANGLE,
    }
}
