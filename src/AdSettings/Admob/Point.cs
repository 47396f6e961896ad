/*
 * Screen anchors for an AdMob banner: top, center or bottom.
 */
namespace AdSettings.Admob
{
    public enum Point
    {
        TOP_CENTER,
        CENTER,
        BOTTOM_CENTER,
    }
}
