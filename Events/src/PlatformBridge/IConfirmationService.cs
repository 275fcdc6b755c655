using System.Threading.Tasks;

namespace Events.PlatformBridge
{
    /// <summary>
    /// Provides facility for showing modal dialogs
    /// </summary>
    public interface IConfirmationService
    {
        /// <summary>
        /// Issues user modal dialog presentation because of platform implementation
        /// </summary>
        /// <param name="title">Title of the dialog.</param>
        /// <param name="message">Message.</param>
        /// <param name="positiveText">Positive button text.</param>
        /// <param name="negativeText">Negative button text.</param>
        Task<ConfirmationResult> ShowConfirmationDialogAsync(
            string title,
            string message,
            string positiveText,
            string negativeText);

    }
}
