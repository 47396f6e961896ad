/*
 * Defines the serializable AdMob configuration. It covers account IDs, banner entries with a call
 * tag, size and position, and a full-screen entry. A settings object groups the test device IDs,
 * the top, bottom and rectangle banner lists, and one interstitial. AdmobBanner and
 * AdmobInterstitial read their IDs from these entries, and AdmobBanner also reads size and point.
 * EditorInit assigns call tags in bulk, matched by list index.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AdSettings.Admob
{
    [Serializable]
    public class AccountInfo
    {
        [SerializeField]
        private string android;

        [SerializeField]
        private string ios;

        /// <summary>
        /// Returns the android string; both banner and full-screen entries get their ID through it.
        /// </summary>
        public string GetID {
            get { return android; }
        }
    }

    [Serializable]
    public class AdBaseBanner
    {
        [SerializeField]
        protected string 呼び出しタグ;

        [SerializeField]
        protected AccountInfo アカウント;

        [SerializeField]
        private BannerSize size;

        [SerializeField]
        protected Point 位置;

        public string GetCallTag{
            get
            {
                return 呼び出しタグ;
            }
        }

        public string GetID{
            get{
                return アカウント.GetID;
            }
        }

        public Point GetPoint{
            get{
                return 位置;
            }
        }

        public BannerSize GetSize {
            get
            {
                return size;
            }
        }

        /// <summary>
        /// Overwrites the call tag only when the argument is non-empty; the default "" or null
        /// keeps the serialized tag.
        /// </summary>
        public virtual void EditorInit(string _calltag = "")
        {
            if (!string.IsNullOrEmpty(_calltag))
            {
                呼び出しタグ = _calltag;
            }
        }
    }

    [Serializable]
    public class AdFullScreenInfo
    {
        [SerializeField]
        protected AccountInfo アカウント;

        public string GetID{
            get{
				return アカウント.GetID;
			}
		}
    }

	[Serializable]
	public class AdAdmobSettings
	{
        [SerializeField]
        private List<string> テスト端末ID;

        [SerializeField]
        private List<AdBaseBanner> 上段バナー;

        [SerializeField]
        private List<AdBaseBanner> 下段バナー;

        [SerializeField]
        private List<AdBaseBanner> レクタングル;

        [SerializeField]
        private AdFullScreenInfo インタースティシャル;

        /// <summary>
        /// Drops null or empty entries and builds a new array on each read; ["A", "", "B"] gives
        /// ["A", "B"]. The list itself must be non-null for the query to run.
        /// </summary>
        public string[] GetTestIDInfo
        {
            get
            {
                var ids = from temp in テスト端末ID where !string.IsNullOrEmpty(temp) select temp;
                return ids.ToArray();
            }
        }

        public List<AdBaseBanner> GetTopBannerInfo{
            get{
				return 上段バナー;
			}
		}

        public List<AdBaseBanner> GetBottomBannerInfo
        {
            get
            {
				return 下段バナー;
			}
		}

        public List<AdBaseBanner> GetRectangleInfo
        {
            get
            {
				return レクタングル;
			}
		}

        public AdFullScreenInfo GetInterstitialInfo
        {
            get
            {
				return インタースティシャル;
			}
		}

		/// <summary>
		/// Pairs each banner list with its tag list by index, up to the shorter length. With three
		/// top banners and two tags, the first two are updated and the third is left alone; empty
		/// tags keep existing values.
		/// </summary>
		public void EditorInit(List<string> topbanners, List<string> bottombanners, List<string> rectangles)
		{
			for(int i = 0; i < 上段バナー.Count && i < topbanners.Count; i++)
			{
                上段バナー[i].EditorInit(topbanners[i]);
            }

            for (int i = 0; i < 下段バナー.Count && i < bottombanners.Count; i++)
            {
                下段バナー[i].EditorInit(bottombanners[i]);
            }

            for (int i = 0; i < レクタングル.Count && i < rectangles.Count; i++)
            {
                レクタングル[i].EditorInit(rectangles[i]);
            }
        }
	}
}
