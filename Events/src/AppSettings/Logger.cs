/*
 * Holds the logging level, which XmlSerializer reads from a 'level' attribute, and formats it as a
 * readable string for diagnostics.
 */
namespace Events.AppSettings
{
    using System.Xml.Serialization;
    using Services;

    public class Logger
    {
        public Logger()
        {
        }

        [XmlAttribute("level")]
        public LogLevel Level
        {
            get;
            set;
        }

        public override string ToString()
        {
            return string.Format("[Logger: level={0}]", this.Level);
        }
    }
}
