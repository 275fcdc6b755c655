/*
 * Maps a view's class name to the analytics event name logged when that view is shown.
 */
using System.Collections.Generic;
using Events.Android.Views;

namespace Events.Analytics
{
    public static class ViewEventNamesMap
    {
        /// <summary>
        /// Keys come from typeof(...).Name, so renaming a view class changes its key. Views not
        /// listed have no event.
        /// </summary>
        private static IDictionary<string, string> viewEventNamesMap = new Dictionary<string, string>
        {
            { typeof(NewTimeTableView).Name, "Schedule Viewed" },
			{ typeof(FavoritesListView).Name, "Favorites Viewed"  },
            { typeof(SpeakerListView).Name, "Speakers List Viewed" },
            { typeof(AboutDescriptionView).Name, "About Viewed" },
            { typeof(MapView).Name, "Map Viewed" },
            { typeof(GalleryView).Name, "Gallery Viewed" },
            { typeof(DocumentListView).Name, "Documents List Viewed" },
            { typeof(SignUpView).Name, "Autorization Screen Viewed" }
        };

        public static string GetEventName(string viewName)
        {
            string eventName = null;
            // A name that is not in the map gives null. A null viewName makes TryGetValue throw
            // ArgumentNullException.
            bool isEventNameFound = viewEventNamesMap.TryGetValue(viewName, out eventName);

            return isEventNameFound ? eventName : null;
        }
    }
}
