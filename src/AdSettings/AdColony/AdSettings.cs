/*
 * Holds serializable ad settings for three providers, set through serialized fields and read
 * through getter properties. AdColonySettings is a component whose account holds an app ID and
 * zone ID per platform. AdFiveSettings groups an app ID, a list of tagged rectangle slots and one
 * interstitial slot. Its debug helpers return a warning when MultipleContains reports a space,
 * newline, tab, comma or period in an ID. The Fluct types hold account IDs and banner placement.
 * Every ID getter here returns the android value.
 */
using System.Collections.Generic;
using UnityEngine;
using Ad.Extension;
using AdSettings.Extention;
using AdSettings.Five;
using AdSettings.Fluct;
using AdSettings.AdColony;

namespace AdSettings.AdColony
{
    public class AdColonySettings : MonoBehaviour
    {
        [SerializeField]
        private AccountInfo アカウント;

        public AccountInfo GetAccount
        {
            get
            {
                return アカウント;
            }
		}
        
        [System.Serializable]
        public class AdColonyID
        {
            public string appid;
            public string zoneid;
        }

        [System.Serializable]
        public class AccountInfo
        {
            [SerializeField]
            private AdColonyID android;

            [SerializeField]
            private AdColonyID ios;

            /// <summary>
            /// Returns the android AdColonyID, which carries both the app ID and the zone ID.
            /// </summary>
            public AdColonyID GetID
            {
                get
                {
                    return android;
                }
            }
        }
    }
}

namespace AdSettings.Five
{
	[System.Serializable]
	public class AdFiveSettings
    {
        /// <summary>
        /// HideInInspector keeps this public flag out of the default Inspector, while Unity still
        /// serializes it.
        /// </summary>
        [HideInInspector]
        public bool isfoldout;

        [SerializeField]
        private OSInfo appid;

        [SerializeField]
        private List<RectanInfo> レクタングル;

        [SerializeField]
        private InterInfo インタースティシャル;

        public AdFiveSettings.OSInfo GetAppInfo
        {
            get
            {
                return appid;
            }
        }

        public List<AdFiveSettings.RectanInfo> GetRectansInfo
        {
            get
            {
                return レクタングル;
			}
		}

        public AdFiveSettings.InterInfo GetInterInfo
        {
            get
            {
                return インタースティシャル;
            }
		}

		[System.Serializable]
		public class OSInfo
		{
            [SerializeField]
            protected string android;

            [SerializeField]
            protected string ios;

            [SerializeField]
            protected bool istestmode;

            public bool IsTestMode
            {
                get
                {
                    return istestmode;
                }
            }

            public string ID
            {
                get
                {
                    return android;
                }
            }

			/// <summary>
			/// Returns either the warning text "有効ではない文字が含まれています" or "AppID：" joined to ID by
			/// AdExtensions.StringBuild; an ID of "123" gives "AppID：123".
			/// </summary>
			public string DebugAppID() {
                string debuglog = string.Empty;
				if(ID.MultipleContains(" ", "\n", "\t", ",", ".")) {
                    debuglog = "有効ではない文字が含まれています";
                } else {
                    debuglog = AdExtensions.StringBuild("AppID：", ID);
                }
                return debuglog;
            }
		}

		[System.Serializable]
		public class AdInfo
		{
            [SerializeField]
            protected string android;

            [SerializeField]
            protected string ios;

            /// <summary>
            /// New instances start at true, so IsCreate reports true unless the value is cleared in
            /// the Inspector.
            /// </summary>
            [SerializeField]
            protected bool iscreate = true;

            public string GetSlotID
            {
                get
                {
                    return android;
                }
            }

            public bool IsCreate
            {
                get
                {
                    return iscreate;
                }
            }

            /// <summary>
            /// Runs the same character check as DebugAppID on the slot ID and uses the label
            /// "SlotID：" when the check passes.
            /// </summary>
            public string DebugSlotID()
            {
                string debuglog = string.Empty;
                if (GetSlotID.MultipleContains(" ", "\n", "\t", ",", "."))
                {
                    debuglog = "有効ではない文字が含まれています";
                }
                else
                {
                    debuglog = AdExtensions.StringBuild("SlotID：", GetSlotID);
                }
                return debuglog;
            }
        }
        
		[System.Serializable]
		public class RectanInfo
		{
            /// <summary>
            /// Placement choices for one rectangle slot, returned by GetPoint.
            /// </summary>
            public enum Point
			{
                TOP_CENTER,
                HALF_TOP_CENTER,
                CENTER,
                HALF_BOTTOM_CENTER,
                BOTTOM_CENTER,
            }

            /// <summary>
            /// Returned by GetTag; each entry in the rectangle list carries its own tag.
            /// </summary>
            [SerializeField]
            private string seartchtag;

            [SerializeField]
            private AdInfo info;

            [SerializeField]
            private Point point;
            
            public string GetTag
            {
                get
                {
                    return seartchtag;
                }
            }

            public AdInfo GetData
            {
                get
                {
                    return info;
                }
            }

            public Point GetPoint
            {
                get
                {
                    return point;
                }
            }
        }

        [System.Serializable]
		public class InterInfo : AdInfo
		{
            public enum Orientation
            {
                PORTRAIT,
                LANDSCAPE,
            }

            [SerializeField]
            private Orientation orientation;

            /// <summary>
            /// Starts from portrait and switches only for LANDSCAPE: PORTRAIT gives
            /// INTERSTITIAL_PORTRAIT and LANDSCAPE gives INTERSTITIAL_LANDSCAPE.
            /// </summary>
            public FiveAdFormat GetOrientation
            {
                get
                {
                    FiveAdFormat format = FiveAdFormat.INTERSTITIAL_PORTRAIT;

                    if(orientation == Orientation.LANDSCAPE)
                    {
                        format = FiveAdFormat.INTERSTITIAL_LANDSCAPE;
                    }

                    return format;
                }
            }
        }
	}
}

namespace AdSettings.Fluct
{
    [System.Serializable]
    public class AccountInfo
    {
        [SerializeField]
        private string android;

        [SerializeField]
        private string ios;

		public string GetID {
            get { return android; }
		}
    }

	/// <summary>
	/// Banner entry with public fields: a tag, a Fluct account, a banner kind (バナー or レクタングル) and a
	/// display position of the Google Mobile Ads AdPosition type.
	/// </summary>
	[System.Serializable]
	public class AdBanner
	{
        public enum Bannertype
        {
            バナー,
            レクタングル,
        }

        public string tag;
        public AccountInfo アカウント;
        public Bannertype バナー種類;
        public GoogleMobileAds.Api.AdPosition 表示位置;
    }

	[System.Serializable]
	public class AdInste : AccountInfo
    {
    }
}
