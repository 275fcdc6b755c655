namespace Events.Components.Twitter
{
    /// <summary>
    /// Character range of an entity in a tweet's text: Start is the first index, End the index
    /// after the last.
    /// </summary>
    public class TweetEntityLocation
    {
        public int Start { get; set; }

        public int End { get; set; }
    }
}
