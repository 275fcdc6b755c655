using MvvmCross.Plugins.Messenger;

namespace Events.Components.Diagnostics
{
    /// <summary>
    /// A diagnostic text published on the messenger for the remote log collector.
    /// </summary>
    public sealed class KibanaTextMessage : MvxMessage
    {
        public KibanaTextMessage(object sender, string text)
            : base(sender)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
