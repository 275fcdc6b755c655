/*
 * Turns a view's class name into the analytics event name logged for it, using a dictionary filled
 * once by the static constructor; views without an entry get null.
 */
using System.Collections.Generic;
using Android.App;
using Events.Android.Views;

namespace Events.Android.Analytics
{
	public static class ViewEventNamesMap
	{
		private static IDictionary<string, string> viewEventNamesMap;

		static ViewEventNamesMap()
		{
			viewEventNamesMap = new Dictionary<string, string>();
			// Keys come from nameof, so they follow the view class names; adding a duplicate key
			// would make Add throw and fail type initialization.
			viewEventNamesMap.Add(new KeyValuePair<string, string>(nameof(TimeTableView), "Schedule Viewed"));
			viewEventNamesMap.Add(new KeyValuePair<string, string>(nameof(FavoritesListView), "Favorites Viewed"));
			viewEventNamesMap.Add(new KeyValuePair<string, string>(nameof(SpeakerListView), "Speakers List Viewed"));
			viewEventNamesMap.Add(new KeyValuePair<string, string>(nameof(AboutDescriptionView), "About Viewed"));
			viewEventNamesMap.Add(new KeyValuePair<string, string>(nameof(MapView), "Map Viewed"));
			viewEventNamesMap.Add(new KeyValuePair<string, string>(nameof(GalleryView), "Gallery Viewed"));
			viewEventNamesMap.Add(new KeyValuePair<string, string>(nameof(DocumentListView), "Documents List Viewed"));
			viewEventNamesMap.Add(new KeyValuePair<string, string>(nameof(SignUpView), "Autorization Screen Viewed"));
		}

		public static string GetEventName(string viewName)
		{
			string eventName = null;
			// A null viewName makes TryGetValue throw ArgumentNullException rather than return
			// null.
			bool isEventExist = viewEventNamesMap.TryGetValue(viewName, out eventName);
			return isEventExist ? eventName : null;
		}
	}
}
