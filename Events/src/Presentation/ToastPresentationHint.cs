/*
 * Presentation hint asking the view presenter to show a toast with the given text and toast type.
 */
using MvvmCross.Core.ViewModels;

namespace Events.Presentation
{
    public class ToastPresentationHint : MvxPresentationHint
    {
        public ToastPresentationHint(string message, ToastType type)
        {
            Message = message;
            Type = type;
        }

        public string Message { get; }

        public ToastType Type { get; }
    }
}
