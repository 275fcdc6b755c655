/*
 * Settings for attendee synchronization, holding only the select block size: 500 unless the
 * constructor is given another value.
 */
namespace Events.Services.MobileServiceSync
{
    public class AttendeesSyncServiceSettings
    {
        /// <summary>
        /// Builds a new instance on each read, so callers never share one.
        /// </summary>
        public static AttendeesSyncServiceSettings Default
        {
            get { return new AttendeesSyncServiceSettings();}
        }

        private readonly int _selectBlockSize = 500;

        public AttendeesSyncServiceSettings()
        {
        }

        public AttendeesSyncServiceSettings(int selectBlockSize)
        {
            _selectBlockSize = selectBlockSize;
        }
        
        public int SelectBlockSize
        {
            get { return _selectBlockSize; }
        }
    }
}
