/*
 * Serializable pair of iPhone and Android app IDs for Adfurikun movie rewards.
 */
using UnityEngine;

[System.Serializable]
public class AdfurikunMovieRewardAdConfig
{
	public string iPhoneAppID;
	public string androidAppID;
}
