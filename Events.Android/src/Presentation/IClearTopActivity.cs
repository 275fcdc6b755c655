namespace Events.Android.Presentation
{
    /// <summary>
    /// Marks an activity that starts a new task and clears the screens before it.
    /// </summary>
    public interface IClearTopActivity
    {
    }
}
