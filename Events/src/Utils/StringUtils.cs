namespace Events.Utils
{
    public static class StringUtils
    {
        /// <summary>
        /// string.Format with the format as the receiver, e.g. "{0} of {1}".Apply(1, 2).
        /// </summary>
        public static string Apply(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
