namespace Events.ViewModels
{
    /// <summary>
    /// Represents named viewModel. It means that viewModel will be displayed with some header,
    /// tabs or any other place with some title on the screen.
    /// It can be used by the different presenters for example.
    /// </summary>
    public interface INamedViewModel
    {
        /// <summary>
        /// Gets the title which should be displayed on the screen.
        /// </summary>
        string Title { get; }
    }
}
