namespace AdSettings.Extention
{
    public static class StringExtention
    {
        /// <summary>
        /// True when any of the values is contained in self.
        /// </summary>
        public static bool MultipleContains(this string self, params string[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (self.Contains(values[i]))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
