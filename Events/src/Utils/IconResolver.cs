/*
 * Maps icon names to single-character strings through one lazily created shared instance. Callers
 * pass a CommonIcons name, or a one-character string, to GetIcon. GetIcon returns a one-character
 * name unchanged, returns the table entry for a known name, and returns an empty string for
 * anything else. SegmentIcons and ByImage only hold string constants, and GetIcon never reads
 * them.
 */
using System;
using System.Collections.Generic;

namespace Events.Utils
{
    public class IconResolver
    {
        /// <summary>
        /// Names GetIcon accepts as keys. Only those listed in _items produce a result; Favorites,
        /// WhatsOn, IndoorMap, Account and None fall through to an empty string.
        /// </summary>
        public static class CommonIcons
        {
            public const string Schedule = "schedule";
            public const string Favorites = "favorites";
            public const string WhatsOn = "whatson";
            public const string Speakers = "speakers";
            public const string News = "news";
            public const string About = "about";
            public const string Map = "aboutmap";
            public const string IndoorMap = "indoormap";
            public const string Web = "web";
            public const string Chat = "chat";
            public const string Documents = "documents";
            public const string Sponsors = "sponsors";
            public const string Gallery = "gallery";
            public const string Account = "account";
            public const string Profile = "profile";

            /// <summary>
            /// Has length zero and no table entry, so GetIcon returns string.Empty for it.
            /// </summary>
            public const string None = "";
        }

        /// <summary>
        /// A separate set of names kept apart from the lookup table; passing one of these to
        /// GetIcon yields string.Empty, since none is a key in _items.
        /// </summary>
        public static class SegmentIcons
        {
            public const string Schedule = "ic_schedule";
            public const string Favorites = "ic_favorites";
            public const string WhatsOn = "ic_whats_on";
            public const string Speakers = "ic_speakers";
            public const string News = "ic_news";
            public const string About = "ic_about";
            public const string Map = "ic_map";
            public const string IndoorMap = "ic_indoormap";
            public const string Web = "ic_web";
            public const string Chat = "ic_chat";
            public const string Documents = "ic_documents";
            public const string Sponsors = "ic_sponsors";
            public const string Gallery = "ic_gallery";
            public const string Account = "ic_account";

            public const string None = "";
        }

        public static class ByImage
        {
            /// <summary>
            /// One character long, so GetIcon returns it unchanged through the length check rather
            /// than through _items.
            /// </summary>
            public const string Compas = "j";
        }

        #region Singleton

        /// <summary>
        /// Built with isThreadSafe true, so concurrent first reads of Instance create only one
        /// IconResolver.
        /// </summary>
        public static readonly Lazy<IconResolver> _instanceHolder = new Lazy<IconResolver>(() => new IconResolver(), true);

        public static IconResolver Instance { get { return _instanceHolder.Value; } }

        /// <summary>
        /// Private, so Instance is the only way to obtain a resolver.
        /// </summary>
        private IconResolver()
        {

        }

        #endregion

        /// <summary>
        /// Resolves a name in two steps: a one-character name passes through as-is, otherwise the
        /// table is consulted. For example, "news" gives its table value, "j" gives "j", and
        /// "Schedule" gives string.Empty because keys are matched case-sensitively.
        /// </summary>
        public string GetIcon(string name, bool pressed = false)
        {
            // A null name throws NullReferenceException here, before the table is checked.
            if (name.Length == 1)
            {
                return name;
            }
            // The default string comparer is ordinal and case-sensitive, so the name must match a
            // CommonIcons constant exactly.
            if (_items.ContainsKey(name))
            {
                return _items[name];
            }

            return string.Empty;
        }

        /// <summary>
        /// Read-only reference to a per-instance table that is filled once in the field
        /// initializer; a name missing from it makes GetIcon return string.Empty.
        /// </summary>
        private readonly IDictionary<string, string> _items = new Dictionary<string, string>
            {
                {CommonIcons.Schedule, "a"}, 
                {CommonIcons.Speakers, "b"},
                {CommonIcons.News, "c"},
                {CommonIcons.About, "d"},
                {CommonIcons.Map, "e"},
                {CommonIcons.Web, "f"},
                {CommonIcons.Chat, "g"},
                {CommonIcons.Documents, "h"},
                {CommonIcons.Sponsors, "i"},
                {CommonIcons.Gallery, "k"},
                {CommonIcons.Profile, "l"}
            };
    }
}
