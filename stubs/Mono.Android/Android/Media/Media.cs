// Stand-in for Mono.Android's Android.Media ExifInterface and RingtoneManager: a file's EXIF tags are kept
// by the device per file path once saved; the default sounds are the system settings' URIs.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Media
{
	[Register ("android/media/ExifInterface", DoNotGenerateAcw = true)]
	public class ExifInterface : Java.Lang.Object
	{
		public const string TagDatetime = "DateTime";
		public const string TagFlash = "Flash";
		public const string TagGpsLatitude = "GPSLatitude";
		public const string TagGpsLatitudeRef = "GPSLatitudeRef";
		public const string TagGpsLongitude = "GPSLongitude";
		public const string TagGpsLongitudeRef = "GPSLongitudeRef";
		public const string TagImageLength = "ImageLength";
		public const string TagImageWidth = "ImageWidth";
		public const string TagMake = "Make";
		public const string TagModel = "Model";
		public const string TagOrientation = "Orientation";
		public const string TagWhiteBalance = "WhiteBalance";

		/// <summary>
		/// Tags live only in this per-path map; unlike Android, the file's own EXIF data is never
		/// read from or written to the file.
		/// </summary>
		static readonly Dictionary<string, Dictionary<string, string>> saved = new Dictionary<string, Dictionary<string, string>> ();

		readonly string path;
		readonly Dictionary<string, string> tags;

		public ExifInterface (string filename)
		{
			path = System.IO.Path.GetFullPath (filename);
			if (!System.IO.File.Exists (path))
				throw new Java.IO.FileNotFoundException (filename);
			lock (saved)
				tags = saved.TryGetValue (path, out var t) ? new Dictionary<string, string> (t) : new Dictionary<string, string> ();
		}

		public string GetAttribute (string tag) => tags.TryGetValue (tag, out var v) ? v : null;
		public int GetAttributeInt (string tag, int defaultValue) => int.TryParse (GetAttribute (tag), out var i) ? i : defaultValue;
		public void SetAttribute (string tag, string value)
		{
			if (value == null)
				tags.Remove (tag);
			else
				tags [tag] = value;
		}

		public void SaveAttributes ()
		{
			lock (saved)
				saved [path] = new Dictionary<string, string> (tags);
		}
	}

	[Flags]
	public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4, All = 7 }

	[Register ("android/media/RingtoneManager", DoNotGenerateAcw = true)]
	public class RingtoneManager : Java.Lang.Object
	{
		/// <summary>
		/// A type with none of the ringtone, notification or alarm bits, such as 0, gives the
		/// ringtone URI here, where Android returns null.
		/// </summary>
		public static Android.Net.Uri GetDefaultUri ([GeneratedEnum] RingtoneType type)
			=> Android.Net.Uri.Parse ("content://settings/system/" + (type == RingtoneType.Notification ? "notification_sound" : type == RingtoneType.Alarm ? "alarm_alert" : "ringtone"));
	}
}
