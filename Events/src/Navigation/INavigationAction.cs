namespace Events.Navigation
{
    /// <summary>
    /// A navigation step prepared ahead and run later.
    /// </summary>
    public interface INavigationAction
    {
        void Invoke();
    }
}
