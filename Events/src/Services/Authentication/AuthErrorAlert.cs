namespace Events.Services.Authentication
{
    /// <summary>
    /// The alert to show when a sign-in fails.
    /// </summary>
    public sealed class AuthErrorAlert
    {
        public AuthErrorAlert(string title, string message)
        {
            Title = title;
            Message = message;
        }

        public string Title { get; private set; }

        public string Message { get; private set; }
    }
}
