using UnityEngine;
using Ad.Admob;
using Ad.Adfurikun;

/// <summary>
/// Full-screen ad on resume: the Adfurikun movie once it is prepared, else the AdMob interstitial.
/// </summary>
public class AdInterstitial : MonoBehaviour {

	public static bool IsAd;

	private AdmobInterstitial admob_interstitial;
	private AdfurikunMovie movie;
	private bool is_prepared;

	/// <summary>
	/// Reads the IDs from the scene's AdManager. Each ad gets its own child object.
	/// </summary>
	public void Init () {
		AdManager manager = Singleton<AdManager>.Instance;

		GameObject admobobj = new GameObject ("AdmobInterstitial");
		admobobj.transform.parent = transform;
		admob_interstitial = admobobj.AddComponent<AdmobInterstitial> ();
		admob_interstitial.Init (manager.GetTestIDs, manager.GetInterstitialInfo);

		// Parented before Init, which puts the utility beside the movie object.
		GameObject movieobj = new GameObject ("AdfurikunMovie");
		movieobj.transform.parent = transform;
		movie = movieobj.AddComponent<AdfurikunMovie> ();
		movie.OnPrepareSuccess += PrepareSuccess;
		movie.Init (manager.GetAdfurikunAppID);
	}

	private void PrepareSuccess (string appid, string adnetworkkey, string log) {
		Debug.Log (log);
		is_prepared = true;
	}

	/// <summary>
	/// A played movie counts as used until the next PrepareSuccess. Does nothing before Init.
	/// </summary>
	public void InterstitialShow () {
		if (movie != null && is_prepared) {
			is_prepared = false;
			movie.Play ();
		} else if (admob_interstitial != null) {
			admob_interstitial.Show ();
		}
	}

	public void MovieDispose () {
		if (movie != null) {
			Destroy (movie.gameObject);
			movie = null;
		}
		is_prepared = false;
	}
}
