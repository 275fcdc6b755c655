/*
 * Exposes a command that shows the object itself.
 */
using System.Windows.Input;

namespace Events.ViewModels
{
    public interface IShowable
    {
        ICommand ShowSelfCommand { get; }
    }

}
