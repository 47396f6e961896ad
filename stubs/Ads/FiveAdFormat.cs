// Stand-in for the FIVE ad SDK: FiveAdFormat, the interstitial orientations the settings pick from.
public enum FiveAdFormat
{
    INTERSTITIAL_PORTRAIT,
    INTERSTITIAL_LANDSCAPE,
}
