/*
 * Holds an Adfurikun account setting and exposes its ID through GetAppID.
 */
using UnityEngine;
using System;
using AdSettings.Extention;

namespace AdSettings.Adfurikun
{
    [Serializable]
    public class AdAdfurikunSettings
    {
        [SerializeField]
        private BaseAccountInfo appid;

        public string GetAppID
        {
            get
            {
                return appid.GetID;
            }
        }
    }
}
