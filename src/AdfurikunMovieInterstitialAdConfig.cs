/*
 * Serializable pair of iPhone and Android app IDs for Adfurikun movie interstitials.
 */
using UnityEngine;

[System.Serializable]
public class AdfurikunMovieInterstitialAdConfig
{
	public string iPhoneAppID;
	public string androidAppID;
}
