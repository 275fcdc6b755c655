namespace Events.Services.Login
{
    /// <summary>
    /// Values are stored numbers; never renumber existing entries.
    /// </summary>
    public enum LoginType
    {
        None = 0,
        ByName = 1,
        Vkontakte = 2,
        Google = 3,
        Facebook = 4,
        JavascriptSDK = 5,
        Twitter = 6,
        /// <summary>
        /// The name the Android JavaScript SDK bridge uses for JavascriptSDK.
        /// </summary>
        Stub = JavascriptSDK,
    }
}
