namespace Ad.Extension
{
    public static class AdExtensions
    {
        /// <summary>
        /// Joins the values in order, as PublicMethod.StringBuild.
        /// </summary>
        public static string StringBuild(params object[] values)
        {
            return PublicMethod.StringBuild(values);
        }
    }
}
