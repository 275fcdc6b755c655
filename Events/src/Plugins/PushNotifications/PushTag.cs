using System;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Text;

namespace Events.Plugins.PushNotifications
{
    /// <summary>
    /// Models a Push tag.
    /// </summary>
    [DebuggerDisplay("[PushTag: {Name} Unicity={Unicity}]")]
    public sealed class PushTag: IEquatable<PushTag>
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="PushTag"/> class.
        /// </summary>
        public PushTag() { }


        /// <summary>
        /// Gets or sets the unicity
        /// </summary>
        [JsonProperty]
        public String Unicity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        [JsonProperty]
        public String Name { get; set; }

        public override bool Equals(object obj)
        {
            // A null or non-PushTag argument becomes null through as, which makes the result
            // false.
            return Equals(obj as PushTag);
        }

        /// <summary>
        /// http://stackoverflow.com/a/263416
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            int hash = 11;
            // When a field is null, the lifted int? sum is null, so ?? 0 resets hash to 0 instead
            // of adding to it. With Unicity null, the result is simply Name's hash. Overflow wraps
            // silently in the default unchecked context.
            hash = ((hash * 13) + Unicity?.GetHashCode()) ?? 0;
            hash = ((hash * 13) + Name?.GetHashCode()) ?? 0;
            return hash;
        }

        public bool Equals(PushTag other)
        {
            // Ordinal string comparison; a null Unicity matches only another null Unicity.
            return other != null && other.Unicity == Unicity && other.Name == Name;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendFormat("[PushTag: {0}", Name);
            if (Unicity != null)
            {
                builder.AppendFormat(" Unicity={0}", Unicity);
            }
            builder.Append("]");

            return builder.ToString();
        }
    }
}
