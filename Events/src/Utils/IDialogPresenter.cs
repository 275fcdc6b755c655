/*
 * Shows a notification dialog; the message comes before the title.
 */
namespace Events.Utils
{
    public interface IDialogPresenter
    {
        void ShowNotification(string dialog_message, string dialog_title, string submit_button_text);
    }
}
