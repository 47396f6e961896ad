using System.Collections.Generic;

namespace Act
{
    /// <summary>
    /// Values from the last ad settings XML read by LoadXmlUtility.
    /// </summary>
    public static class ActData
    {
        private static Dictionary<string, string> data = new Dictionary<string, string>();

        public static void SetData(Dictionary<string, string> values)
        {
            data = values;
        }

        /// <summary>
        /// Empty when the key is missing.
        /// </summary>
        public static string GetString(string key)
        {
            string value;
            return data.TryGetValue(key, out value) ? value : string.Empty;
        }

        /// <summary>
        /// 0 when the key is missing or not a number.
        /// </summary>
        public static int GetInt(string key)
        {
            int value;
            int.TryParse(GetString(key), out value);
            return value;
        }
    }
}
