using UnityEngine;

/// <summary>
/// Address of the game's server, overridable through PlayerPrefs.
/// </summary>
public static class ServerExamination {

	public const string SettingKey = "server_url";
	public const string DefaultURL = "https://game.example/haikyo/";

	/// <summary>
	/// Ends with '/', so file names are appended directly.
	/// </summary>
	public static string BaseURL {
		get { return PlayerPrefs.GetString (SettingKey, DefaultURL); }
	}
}
