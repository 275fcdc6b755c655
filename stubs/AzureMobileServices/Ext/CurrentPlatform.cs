// Stand-in for the Azure Mobile Services platform extension (CurrentPlatform.Init on Android).

namespace Microsoft.WindowsAzure.Mobile.Ext
{
    public static class CurrentPlatform
    {
        /// <summary>
        /// On Android this loaded the platform parts of the client; on .NET the HTTP stack and SQLite need no setup.
        /// </summary>
        public static void Init()
        {
        }
    }
}
