/*
 * Stores and reads a clear-top flag in an MvvmCross bundle's string data, using one key and the
 * bool's text form.
 */
namespace Events.Extensions
{
    using MvvmCross.Core.ViewModels;

    public static class MvxBundleExtensions
    {
        public const string ClearTopKey = "CLEAR_TOP";

        public static T SetClearTop<T>(this T bundle, bool value = true) where T : IMvxBundle
        {
            // IDictionary.Add throws on a key that is already present, so set the flag only once
            // per bundle.
            bundle.Data.Add(ClearTopKey, value.ToString());
            return bundle;
        }

        public static bool GetClearTop(this IMvxBundle bundle)
        {
            bool result;
            // A missing key or unparsable text reads as false.
            if (bundle.Data.ContainsKey(ClearTopKey) && bool.TryParse(bundle.Data[ClearTopKey], out result))
            {
                return result;
            }
            return false;
        }
    }
}
