namespace Events.Services.Chat
{
    /// <summary>
    /// Services provides chat notifications behaviour 
    /// with the help of platform notifications
    /// </summary>
    public interface IChatNotifyingService
    {
        /// <summary>
        /// Launches notifications for the specified chat conversation
        /// </summary>
        void ResumeNotifications(string identifier);

        /// <summary>
        /// Turns the notifications for the conversation off
        /// </summary>
        void PauseNotifications(string identifier);

        /// <summary>
        /// Determines if notifications for the messages from the specified user are paused
        /// </summary>
        /// <param name="id">Target user identifier</param>
        /// <returns>
        /// true - notification are off, false - notifications are on
        /// </returns>
        bool IsPaused(string id);

        /// <summary>
        /// Process notification from the data bundle received with a push-notification
        /// </summary>
        /// <param name="notificationTitle">Interlocutor's name</param>
        /// <param name="notificationConferenceId">Current conference ID to determine context</param>
        /// <param name="notificationChatIdentifier">Chat identifier</param>
        /// <param name="shortUsername">Short interlocutor's name</param>
        /// <param name="shortMessage">Short message</param>
        /// <param name="notificationShouldAccept">Determines need to accept chat invitation</param>
        void ProcessChatNotificationAsync(
            string notificationTitle,
            int notificationConferenceId,
            string notificationChatIdentifier,
            string shortUsername,
            string shortMessage,
            bool notificationShouldAccept,
            bool showDialogImmediate = false);
    }
}
