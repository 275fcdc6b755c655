// Stand-in for Mono.Android's java.util Locale, TimeZone and Date: the device's locale and zone are this
// machine's (en_US when its culture names none); its time is the device clock (Android.Host.Device.Now).
using System;
using System.Globalization;
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/Locale", DoNotGenerateAcw = true)]
	public sealed class Locale : Java.Lang.Object
	{
		static Locale @default;

		public Locale (string language) : this (language, "") { }
		public Locale (string language, string country) : this (language, country, "") { }
		public Locale (string language, string country, string variant)
		{
			Language = (language ?? "").ToLowerInvariant ();
			Country = (country ?? "").ToUpperInvariant ();
			Variant = variant ?? "";
		}

		public static readonly Locale English = new Locale ("en");
		public static readonly Locale Us = new Locale ("en", "US");
		public static readonly Locale Uk = new Locale ("en", "GB");
		public static readonly Locale German = new Locale ("de");
		public static readonly Locale French = new Locale ("fr");
		public static readonly Locale Root = new Locale ("");

		public static Locale Default {
			get {
				if (@default == null) {
					var c = CultureInfo.CurrentCulture;
					@default = string.IsNullOrEmpty (c.Name) || c.IsNeutralCulture ? Us : ForLanguageTag (c.Name);
				}
				return @default;
			}
			set => @default = value;
		}

		public static void SetDefault (Locale locale) => Default = locale;

		/// <summary>
		/// Underscores count as hyphens and the second subtag is always the country, so zh-Hans-CN
		/// gives country HANS, where Java's forLanguageTag reads Hans as a script and CN as the
		/// country.
		/// </summary>
		public static Locale ForLanguageTag (string tag)
		{
			var parts = (tag ?? "").Replace ('_', '-').Split ('-');
			return new Locale (parts [0], parts.Length > 1 ? parts [1] : "");
		}

		public string Language { get; }
		public string Country { get; }
		public string Variant { get; }
		public string DisplayLanguage => Culture ()?.Parent.EnglishName ?? Language;
		public string DisplayName => Culture ()?.EnglishName ?? ToString ();
		public string ToLanguageTag () => Country.Length == 0 ? Language : Language + "-" + Country;

		CultureInfo Culture ()
		{
			try {
				return CultureInfo.GetCultureInfo (ToLanguageTag ());
			} catch (CultureNotFoundException) {
				return null;
			}
		}

		/// <summary>
		/// The variant is left out here, where Java's toString gives en_US_POSIX for that variant.
		/// </summary>
		public override string ToString () => Country.Length == 0 ? Language : Language + "_" + Country;
		public override bool Equals (object obj) => obj is Locale l && l.Language == Language && l.Country == Country && l.Variant == Variant;
		public override int GetHashCode () => ToString ().GetHashCode ();
	}

	[Register ("java/util/TimeZone", DoNotGenerateAcw = true)]
	public class TimeZone : Java.Lang.Object
	{
		readonly TimeZoneInfo zone;

		TimeZone (TimeZoneInfo zone) { this.zone = zone; }

		public static TimeZone Default => new TimeZone (TimeZoneInfo.Local);
		public static TimeZone GetTimeZone (string id)
		{
			try {
				return new TimeZone (TimeZoneInfo.FindSystemTimeZoneById (id));
			} catch (TimeZoneNotFoundException) {
				return new TimeZone (TimeZoneInfo.Utc);
			}
		}

		public string ID => zone.Id;
		public string DisplayName => zone.DisplayName;
		public int RawOffset => (int) zone.BaseUtcOffset.TotalMilliseconds;

		/// <summary>The zone's offset from UTC at the instant (milliseconds since 1970), daylight saving included.</summary>
		public int GetOffset (long date) => (int) zone.GetUtcOffset (DateTime.UnixEpoch.AddMilliseconds (date)).TotalMilliseconds;
		public bool InDaylightTime (Date date) => zone.IsDaylightSavingTime (DateTime.UnixEpoch.AddMilliseconds (date.Time));
	}

	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public class Date : Java.Lang.Object
	{
		public Date () { Time = Java.Lang.JavaSystem.CurrentTimeMillis (); }
		public Date (long date) { Time = date; }
		protected Date (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public long Time { get; set; }
		public bool After (Date when) => Time > when.Time;
		public bool Before (Date when) => Time < when.Time;
		public override bool Equals (object obj) => obj is Date d && d.Time == Time;
		public override int GetHashCode () => Time.GetHashCode ();
		/// <summary>
		/// Always prints in UTC here, where Java's Date.toString uses the default time zone.
		/// </summary>
		public override string ToString () => DateTime.UnixEpoch.AddMilliseconds (Time).ToString ("ddd MMM dd HH:mm:ss 'UTC' yyyy", CultureInfo.InvariantCulture);
	}
}
