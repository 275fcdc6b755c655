/*
 * A mutable data holder describing one conference: a numeric Id, display texts, time and place as
 * strings, visual assets, status, a registration link and a Url. DebuggerDisplay makes the
 * debugger show it by Id and Title.
 */
using System;
using System.Diagnostics;

namespace Events.DAL
{
    [DebuggerDisplay("[Conference Id={Id} Title='{Title}']")]
    public sealed class ConferenceDescription
    {
        public ConferenceDescription()
        {

        }

        public Int32 Id { get; set; }

        public String Description { get; set; }

        public String Title { get; set; }

        public String ShortAlias { get; set; }

        public String Time { get; set; }

        public String Place { get; set; }

        public String Icon { get; set; }

        public String Background { get; set; }

        public String Color { get; set; }

        public String Status { get; set; }

        public String RegistrationLink { get; set; }

        public Uri Url { get; set; }
    }
}
