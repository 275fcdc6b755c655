// Stand-in for Google Play services' Android.Gms.Analytics: trackers keep their parameters and every hit
// sent (screen views and events with their custom dimensions) is kept in GoogleAnalytics.Hits.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Gms.Analytics
{
	public interface ILogger : IJavaObject
	{
		int LogLevel { get; set; }
		void Error (Java.Lang.Exception exception);
		void Error (string message);
		void Info (string message);
		void Verbose (string message);
		void Warn (string message);
	}

	[Register ("com/google/android/gms/analytics/GoogleAnalytics", DoNotGenerateAcw = true)]
	public sealed class GoogleAnalytics : Java.Lang.Object
	{
		static GoogleAnalytics instance;
		static readonly List<IDictionary<string, string>> hits = new List<IDictionary<string, string>> ();

		GoogleAnalytics () { }

		/// <summary>Every hit any tracker sent, in order (its parameters: "&amp;t" hit type, "&amp;cd" screen
		/// name, "&amp;ec"/"&amp;ea"/"&amp;el"/"&amp;ev" event, "&amp;cdN" custom dimensions, "&amp;tid" tracking id).</summary>
		public static IList<IDictionary<string, string>> Hits {
			get {
				lock (hits)
					return hits.ToArray ();
			}
		}

		internal static void Record (IDictionary<string, string> hit)
		{
			lock (hits)
				hits.Add (hit);
		}

		public static GoogleAnalytics GetInstance (Context context) => instance ?? (instance = new GoogleAnalytics ());

		public ILogger Logger { get; set; }
		public bool DryRun { get; private set; }
		public void SetDryRun (bool dryRun) => DryRun = dryRun;
		public bool AppOptOut { get; set; }
		public int LocalDispatchPeriod { get; private set; } = 1800;
		public void SetLocalDispatchPeriod (int dispatchPeriodInSeconds) => LocalDispatchPeriod = dispatchPeriodInSeconds;
		/// <summary>
		/// Does nothing here, while the library sends its queued hits at once.
		/// </summary>
		public void DispatchLocalHits () { }
		public void EnableAutoActivityReports (Android.App.Application application) { }
		/// <summary>
		/// This and ReportActivityStop do nothing here, so no screen view hits come from
		/// activities, unlike the library's activity reports.
		/// </summary>
		public void ReportActivityStart (Android.App.Activity activity) { }
		public void ReportActivityStop (Android.App.Activity activity) { }
		public Tracker NewTracker (string trackingId) => new Tracker (trackingId);
		public Tracker NewTracker (int configResId) => new Tracker (Android.Host.AppResources.GetValue (configResId));
	}

	[Register ("com/google/android/gms/analytics/Tracker", DoNotGenerateAcw = true)]
	public class Tracker : Java.Lang.Object
	{
		readonly Dictionary<string, string> parameters = new Dictionary<string, string> ();

		internal Tracker (string trackingId) { parameters ["&tid"] = trackingId; }
		protected Tracker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public string Get (string key) => parameters.TryGetValue (key, out var v) ? v : null;
		public void Set (string key, string value)
		{
			if (value == null)
				parameters.Remove (key);
			else
				parameters [key] = value;
		}
		public void SetScreenName (string screenName) => Set ("&cd", screenName);
		public void SetAppName (string appName) => Set ("&an", appName);
		public void SetAppVersion (string appVersion) => Set ("&av", appVersion);
		public void SetClientId (string clientId) => Set ("&cid", clientId);
		public void SetLanguage (string language) => Set ("&ul", language);
		public void SetAnonymizeIp (bool anonymize) => Set ("&aip", anonymize ? "1" : null);
		public void EnableAdvertisingIdCollection (bool enabled) => AdvertisingIdCollection = enabled;
		/// <summary>
		/// This and EnableExceptionReporting only store a flag here, while the library then tracks
		/// activities or reports uncaught exceptions.
		/// </summary>
		public void EnableAutoActivityTracking (bool enabled) => AutoActivityTracking = enabled;
		public void EnableExceptionReporting (bool enable) => ExceptionReporting = enable;
		public bool AdvertisingIdCollection { get; private set; }
		public bool AutoActivityTracking { get; private set; }
		public bool ExceptionReporting { get; private set; }

		/// <summary>Sends a hit: the tracker's parameters overlaid with the hit's.</summary>
		public void Send (IDictionary<string, string> @params)
		{
			var hit = new Dictionary<string, string> (parameters);
			if (@params != null)
				foreach (var p in @params)
					hit [p.Key] = p.Value;
			// Kept whatever AppOptOut says, while the library sends no hits for an app that has
			// opted out.
			GoogleAnalytics.Record (hit);
		}
	}

	public static class HitBuilders
	{
		public class HitBuilder : Java.Lang.Object
		{
			protected readonly Dictionary<string, string> Params = new Dictionary<string, string> ();
			protected HitBuilder () { }
			protected void SetParam (string key, string value)
			{
				if (value == null)
					Params.Remove (key);
				else
					Params [key] = value;
			}
			public IDictionary<string, string> Build () => new Dictionary<string, string> (Params);
		}

		[Register ("com/google/android/gms/analytics/HitBuilders$EventBuilder", DoNotGenerateAcw = true)]
		public class EventBuilder : HitBuilder
		{
			public EventBuilder () { SetParam ("&t", "event"); }
			public EventBuilder (string category, string action) : this ()
			{
				SetCategory (category);
				SetAction (action);
			}
			public EventBuilder SetCategory (string category) { SetParam ("&ec", category); return this; }
			public EventBuilder SetAction (string action) { SetParam ("&ea", action); return this; }
			public EventBuilder SetLabel (string label) { SetParam ("&el", label); return this; }
			public EventBuilder SetValue (long value) { SetParam ("&ev", value.ToString ()); return this; }
			public EventBuilder SetCustomDimension (int index, string dimension) { SetParam ("&cd" + index, dimension); return this; }
			public EventBuilder SetCustomMetric (int index, float metric) { SetParam ("&cm" + index, metric.ToString (System.Globalization.CultureInfo.InvariantCulture)); return this; }
			public EventBuilder WithCustomDimension (int index, string dimension) => SetCustomDimension (index, dimension);
			public EventBuilder SetNonInteraction (bool nonInteraction) { SetParam ("&ni", nonInteraction ? "1" : null); return this; }
		}

		[Register ("com/google/android/gms/analytics/HitBuilders$ScreenViewBuilder", DoNotGenerateAcw = true)]
		public class ScreenViewBuilder : HitBuilder
		{
			public ScreenViewBuilder () { SetParam ("&t", "screenview"); }
			public ScreenViewBuilder SetCustomDimension (int index, string dimension) { SetParam ("&cd" + index, dimension); return this; }
			public ScreenViewBuilder WithCustomDimension (int index, string dimension) => SetCustomDimension (index, dimension);
			public ScreenViewBuilder SetNewSession () { SetParam ("&sc", "start"); return this; }
		}
	}
}
