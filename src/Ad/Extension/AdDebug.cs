namespace Ad.Extension
{
    public static class AdDebug
    {
        /// <summary>
        /// The ad warning, as DebugEx.AdLogWarning.
        /// </summary>
        public static void LogWarning(object message)
        {
            DebugEx.AdLogWarning(message);
        }
    }
}
