/*
 * Carries the preview response that Json.NET deserializes: a conference id, an optional preview
 * flag and an optional server number. A ServerMode property gives a mode view over that number.
 */
namespace Events.Data.DTO
{
    using Events.AppSettings;
    using Newtonsoft.Json;
    using System.Diagnostics;

    /// <summary>
    /// The server response on a preview request
    /// </summary>
    [DebuggerDisplay("[PreviewResponse: Id={ConferenceId} IsPreview={IsPreview} Server={Server}]")]
    public sealed class ConferenceStartupBundle
    {
        public ConferenceStartupBundle()
        {
        }

        /// <summary>
        /// Stands for "no conference", e.g. a cancelled scan; callers compare with it by reference.
        /// </summary>
        public static readonly ConferenceStartupBundle Empty = new ConferenceStartupBundle();

        public int? Server { get; set; }

        public bool? IsPreview { get; set; }

        public int ConferenceId { get; set; }

        /// <summary>
        /// JsonIgnore keeps the mode out of JSON, so only Server travels. On read, Server 1 maps to
        /// Test, and any other value, null included, maps to Production.
        /// </summary>
        [JsonIgnore]
        public ServerMode ServerMode
        {
            get
            {
                return (this.Server == 1) ? Events.AppSettings.ServerMode.Test : Events.AppSettings.ServerMode.Production;
            }
            set
            {
                // Production writes 0 and Test writes 1. Any other ServerMode value leaves Server
                // unchanged.
                switch (value)
                {
                    case Events.AppSettings.ServerMode.Production:
                        this.Server = 0;
                        break;
                    case Events.AppSettings.ServerMode.Test:
                        this.Server = 1;
                        break;
                }
            }
        }
    }
}
