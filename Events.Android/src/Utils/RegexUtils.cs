using System.Text.RegularExpressions;

namespace Events.Android.Utils
{
    /// <summary>
    /// Helpers for reading regular expression matches.
    /// </summary>
    internal static class RegexUtils
    {
        /// <summary>
        /// The value the named group captured, or null when the group did not take part in the
        /// match.
        /// </summary>
        public static string GetValueIfSuccess(this GroupCollection groups, string groupName)
        {
            var group = groups[groupName];
            return group.Success ? group.Value : null;
        }
    }
}
