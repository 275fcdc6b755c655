namespace Events.Components.Twitter
{
    /// <summary>
    /// A user named in a tweet's text, with the place of the mention in the text.
    /// </summary>
    public interface ITwitterUserMention
    {
        ITwitterUser User { get; }

        TweetEntityLocation Location { get; }
    }
}
