using System.Windows.Input;

namespace Events.ViewModels
{
    /// <summary>
    /// ViewModel provides an ability to be locked for unauthorized users
    /// </summary>
    public interface ILoginRequired
    {
        /// <summary>
        /// Gets or sets a value indicating whether this ViewModel is available or not.
        /// </summary>
        /// <value><c>true</c> if is logged in; otherwise, <c>false</c>.</value>
        bool IsLoggedIn { get; set; }

        /// <summary>
        /// Gets the show login command.
        /// </summary>
        /// <value>The show login command.</value>
        ICommand ShowLoginCommand { get; }
    }
}
