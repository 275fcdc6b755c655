namespace Events.AppStartDelegates
{
    /// <summary>
    /// Creates the app start for the kind of app this build is.
    /// </summary>
    public interface IAppStartFactory
    {
        IAppStart Create();
    }
}
