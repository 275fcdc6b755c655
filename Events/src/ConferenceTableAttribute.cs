namespace Events
{
    /// <summary>
    /// Defines per conference table
    /// </summary>
    public class ConferenceTableAttribute : SQLite.TableAttribute
    {
        /// <summary>
        /// Marks tables kept separately for each conference.
        /// </summary>
        public ConferenceTableAttribute (string name)
            : base (name)
        { }
    }
}
