/*
 * Wraps an AdfurikunMovieRewardUtility component to play rewarded movie ads and turns its status
 * reports into C# events. Init creates the utility once, as a new GameObject, and calls Init,
 * initializeMovieReward and setMovieRewardSrcObject on it with this GameObject and the app ID.
 * Play refuses to run until that has happened. MovieRewardCallback unpacks a status list, Receiver
 * picks the handler for the status, and each handler builds a log string and raises its event.
 * OnDestroy drops all subscribers and disposes the utility.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using Ad.Extension;

namespace Ad.Adfurikun
{
    public class AdfurikunMovie : MonoBehaviour
    {
        /// <summary>
        /// Becomes true only inside Init's creation branch, after every setup call on the utility
        /// has run; Play and OnDestroy both check it.
        /// </summary>
        public bool IsInit { get; private set; }
        private AdfurikunMovieRewardUtility utility;
        private string appid;

        /// <summary>
        /// Handlers receive the app ID reported by the callback, the ad network key (null for every
        /// status except start of playback) and a ready-made log line.
        /// </summary>
        public delegate void MovieEvent(string appid, string adnetworkkey, string log);
        public event MovieEvent OnNotPrepared;
        public event MovieEvent OnPrepareSuccess;
        public event MovieEvent OnStartPlaying;
        public event MovieEvent OnFinishedPlaying;
        public event MovieEvent OnFailedPlaying;
        public event MovieEvent OnAdClose;

        void OnDestroy()
        {
            // Nulling each event releases every subscriber reference this component holds once it
            // is destroyed.
            OnNotPrepared = null;
            OnPrepareSuccess = null;
            OnStartPlaying = null;
            OnFinishedPlaying = null;
            OnFailedPlaying = null;
            OnAdClose = null;

            // Dispose only when Init has created and set up the utility.
            if (utility != null && IsInit)
            {
                utility.dispose();
            }
        }

        public void Init(string id)
        {
            appid = id;
            // The utility is created only on the first call; later calls only replace appid, which
            // Play then passes to playMovieReward.
            if (utility == null)
            {
                utility = new GameObject().AddComponent<AdfurikunMovieRewardUtility>();
                utility.name = "AdfurikunMovieRewardUtility";
                // Gives the utility this object's parent, so it sits beside this object in the
                // hierarchy.
                utility.transform.parent = transform.parent;
                // All three setup calls run before IsInit is raised, so Play never reaches a
                // utility that skipped one of them.
                utility.Init();
                utility.initializeMovieReward(appid);
                utility.setMovieRewardSrcObject(gameObject, appid);
                IsInit = true;
            }
        }

        public void Play()
        {
            // Before Init, a warning is logged and nothing plays.
            if (utility == null || !IsInit)
            {
                AdDebug.LogWarning("AdfurikunMovie-------->Init Err!!!");
                return;
            }

            utility.playMovieReward(appid);
        }

        /// <summary>
        /// Appends each value's string form in order; ("a1", ":再生開始(", "k", ")") gives
        /// "a1:再生開始(k)".
        /// </summary>
        private string StringBuild(params object[] values)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                sb.Append(values[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Expects values[0] to be an ADF_MovieStatus, values[1] the app ID and values[2] the ad
        /// network key; a shorter list, a wrong type at index 0 or a null entry throws. The local
        /// appid hides the field, so events report the ID from the callback.
        /// </summary>
        private void MovieRewardCallback(ArrayList values)
        {
            AdfurikunMovieRewardUtility.ADF_MovieStatus status = (AdfurikunMovieRewardUtility.ADF_MovieStatus)values[0];
            string appid = values[1].ToString();
            string adnetworkkey = values[2].ToString();

            Receiver(status, appid, adnetworkkey);
        }

        private void Receiver(AdfurikunMovieRewardUtility.ADF_MovieStatus state, string appid, string adnetworkkey)
        {
            // A status with no matching case raises no event.
            switch (state)
            {
                case AdfurikunMovieRewardUtility.ADF_MovieStatus.NotPrepared:
                    NotPrepared(appid);
                    break;
                case AdfurikunMovieRewardUtility.ADF_MovieStatus.PrepareSuccess:
                    PrepareSuccess(appid);
                    break;
                case AdfurikunMovieRewardUtility.ADF_MovieStatus.StartPlaying:
                    StartPlaying(appid, adnetworkkey);
                    break;
                case AdfurikunMovieRewardUtility.ADF_MovieStatus.FinishedPlaying:
                    FinishedPlaying(appid);
                    break;
                case AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying:
                    FailedPlaying(appid);
                    break;
                case AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose:
                    AdClose(appid);
                    break;
            }
        }

        private void NotPrepared(string appid)
        {
            // Each handler builds its log even when its event has no subscribers, and raises the
            // event only when there is at least one.
            string log = StringBuild(appid, ":準備未完了");
            if (OnNotPrepared != null)
            {
                OnNotPrepared(appid, null, log);
            }
        }

        private void PrepareSuccess(string appid)
        {
            string log = StringBuild(appid, ":準備完了");
            if (OnPrepareSuccess != null)
            {
                OnPrepareSuccess(appid, null, log);
            }
        }

        private void StartPlaying(string appid, string adnetworkkey)
        {
            // The only handler that forwards the ad network key, which also appears in the log in
            // parentheses.
            string log = StringBuild(appid, ":再生開始(", adnetworkkey, ")");
            if (OnStartPlaying != null)
            {
                OnStartPlaying(appid, adnetworkkey, log);
            }
        }

        private void FinishedPlaying(string appid)
        {
            string log = StringBuild(appid, ":再生完了");
            if (OnFinishedPlaying != null)
            {
                OnFinishedPlaying(appid, null, log);
            }
        }

        private void FailedPlaying(string appid)
        {
            string log = StringBuild(appid, ":再生失敗");
            if (OnFailedPlaying != null)
            {
                OnFailedPlaying(appid, null, log);
            }
        }

        private void AdClose(string appid)
        {
            string log = StringBuild(appid, ":動画を閉じた");
            if (OnAdClose != null)
            {
                OnAdClose(appid, null, log);
            }
        }
    }
}
