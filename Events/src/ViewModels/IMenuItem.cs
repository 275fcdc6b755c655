using System.Windows.Input;
using System.ComponentModel;

namespace Events.ViewModels
{
    public interface IMenuItem : INotifyPropertyChanged
    {
        int Id { get; }

        double Alpha { get; }

        string Icon { get; }

        /// <summary>
        /// Gets the icon identifier.
        /// </summary>
        /// <value>The icon identifier.</value>
        char IconId { get; }

        /// <summary>
        /// Displays that the menu item is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is item selected; otherwise, <c>false</c>.</value>
        bool IsItemSelected { get; set; }

        /// <summary>
        /// Displays that the menu item is touched.
        /// Sets to false immediatly involved with returning to left panel.
        /// </summary>
        /// <value><c>true</c> if this instance is item touched; otherwise, <c>false</c>.</value>
        bool IsItemTouched { get; set; }

        /// <summary>
        /// Gets the menu button click.
        /// </summary>
        /// <value>The menu button click.</value>
        ICommand MenuButtonClick { get; }

        /// <summary>
        /// Gets the menu button touch.
        /// </summary>
        /// <value>The menu button touch.</value>
        ICommand MenuButtonTouch { get; }

        /// <summary>
        /// Gets the menu button untouch.
        /// </summary>
        /// <value>The menu button untouch.</value>
        ICommand MenuButtonUntouch { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the appearance.
        /// </summary>
        /// <value>The appearance.</value>
        MenuItemAppearance Appearance { get; }
    }
}
