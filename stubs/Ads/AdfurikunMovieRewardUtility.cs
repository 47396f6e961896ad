// Stand-in for the Adfurikun SDK: AdfurikunMovieRewardUtility, the rewarded-video utility.
// No network and no video: it reports the statuses a real play would, through SendMessage.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
    public enum ADF_MovieStatus
    {
        NotPrepared,
        PrepareSuccess,
        StartPlaying,
        FinishedPlaying,
        FailedPlaying,
        AdClose,
    }

    /// <summary>The network key sent with every status.</summary>
    public const string network_key = "stand-in";

    /// <summary>Plays that ran, for the host.</summary>
    public int play_count;

    private string app_id;
    private GameObject src_object;
    private bool initialized;
    private bool prepared;
    private bool disposed;

    public void Init()
    {
        // Nothing to set up without the SDK.
    }

    public void initializeMovieReward(string appId)
    {
        app_id = appId;
        initialized = true;
    }

    public void setMovieRewardSrcObject(GameObject obj, string appId)
    {
        src_object = obj;
    }

    /// <summary>
    /// Sends StartPlaying, FinishedPlaying and AdClose at once, or NotPrepared before
    /// PrepareSuccess or after dispose.
    /// </summary>
    public void playMovieReward(string appId)
    {
        if (!prepared || disposed)
        {
            Send(ADF_MovieStatus.NotPrepared, appId);
            return;
        }
        play_count++;
        Send(ADF_MovieStatus.StartPlaying, appId);
        Send(ADF_MovieStatus.FinishedPlaying, appId);
        Send(ADF_MovieStatus.AdClose, appId);
    }

    public void dispose()
    {
        disposed = true;
    }

    /// <summary>
    /// The ad is ready on the first frame after it was initialised and given its source object.
    /// </summary>
    void Update()
    {
        if (initialized && !prepared && !disposed && src_object != null)
        {
            prepared = true;
            Send(ADF_MovieStatus.PrepareSuccess, app_id);
        }
    }

    private void Send(ADF_MovieStatus status, string appId)
    {
        src_object.SendMessage("MovieRewardCallback", new ArrayList { status, appId, network_key });
    }
}
