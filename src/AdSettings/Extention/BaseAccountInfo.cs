using System;
using UnityEngine;

namespace AdSettings.Extention
{
    /// <summary>
    /// Per-platform ID. GetID returns the android field on every platform.
    /// </summary>
    [Serializable]
    public class BaseAccountInfo
    {
        [SerializeField]
        private string android;

        [SerializeField]
        private string ios;

        public string GetID
        {
            get { return android; }
        }
    }
}
