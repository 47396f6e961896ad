using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace EscapeSystem
{
    /// <summary>
    /// Downloads one stage text file from the server, e.g. BaseURL + "hint/stage07/hint01.txt".
    /// Each line is "key=text"; lines of the same key are joined with newlines, and lines starting
    /// with '#' or without '=' are skipped.
    /// </summary>
    public class HintTextDL : MonoBehaviour
    {
        private Dictionary<string, string> data = new Dictionary<string, string>();

        /// <summary>
        /// Coroutine. Replaces the data of the previous file; a failed read leaves it empty.
        /// </summary>
        public IEnumerator Init(int stage, string name)
        {
            data.Clear();
            WWW www = new WWW(PublicMethod.StringBuild(ServerExamination.BaseURL, "hint/stage", stage.ToString("00"), "/", name, ".txt"));
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogWarning("HintTextDL------>" + www.error);
                yield break;
            }

            string[] lines = www.text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                int sep = line.IndexOf('=');
                if (line.StartsWith("#") || sep < 0)
                {
                    continue;
                }

                string key = line.Substring(0, sep).Trim();
                string text = line.Substring(sep + 1);
                string before;
                data[key] = data.TryGetValue(key, out before) ? before + "\n" + text : text;
            }
        }

        /// <summary>
        /// Empty when the last file had no such key.
        /// </summary>
        public string GetData(string key)
        {
            string text;
            return data.TryGetValue(key, out text) ? text : string.Empty;
        }
    }
}
