using UnityEngine;

namespace Ad.Extension
{
    public static class AdDebug
    {
        public static void LogWarning(object message)
        {
            Debug.LogWarning(message);
        }
    }
}
