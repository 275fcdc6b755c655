// Stand-in for Mono.Android's Android.App.PendingIntent: an intent kept by the device to be performed later
// (by an alarm, a notification tap or the app), the same one for an equal request.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	[Flags]
	public enum PendingIntentFlags
	{
		OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728, Immutable = 67108864,
	}

	[Register ("android/app/PendingIntent", DoNotGenerateAcw = true)]
	public sealed class PendingIntent : Java.Lang.Object
	{
		internal enum Kind { Activity, Service, Broadcast }

		static readonly List<PendingIntent> active = new List<PendingIntent> ();

		internal Kind Type { get; }
		public int RequestCode { get; }
		internal Intent Intent { get; private set; }
		internal PendingIntentFlags Flags { get; }
		internal bool Canceled { get; private set; }

		PendingIntent (Kind kind, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			Type = kind;
			RequestCode = requestCode;
			Intent = intent;
			Flags = flags;
		}

		public string CreatorPackage => Android.Content.PM.PackageManager.AppPackageName;

		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => Get (Kind.Activity, requestCode, intent, flags);
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags, Bundle options) => Get (Kind.Activity, requestCode, intent, flags);
		public static PendingIntent GetService (Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => Get (Kind.Service, requestCode, intent, flags);
		public static PendingIntent GetBroadcast (Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => Get (Kind.Broadcast, requestCode, intent, flags);

		/// <summary>The pending intent for (kind, request code, intent as it resolves): the existing one (extras
		/// replaced with UpdateCurrent), a new one (CancelCurrent cancels the old), or null with NoCreate.</summary>
		static PendingIntent Get (Kind kind, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			lock (active) {
				var existing = active.FirstOrDefault (p => p.Type == kind && p.RequestCode == requestCode && p.Intent.FilterEquals (intent));
				if (existing != null) {
					if (flags.HasFlag (PendingIntentFlags.CancelCurrent))
						existing.Cancel ();
					else {
						if (flags.HasFlag (PendingIntentFlags.UpdateCurrent))
							existing.Intent = new Intent (intent);
						return existing;
					}
				}
				if (flags.HasFlag (PendingIntentFlags.NoCreate))
					return null;
				var p = new PendingIntent (kind, requestCode, new Intent (intent), flags);
				active.Add (p);
				return p;
			}
		}

		internal static void Forget ()
		{
			lock (active)
				active.Clear ();
		}

		public void Cancel ()
		{
			lock (active) {
				Canceled = true;
				active.Remove (this);
			}
		}

		public void Send () => Send (null, Result.Ok, null);
		public void Send (int code) => Send (null, (Result) code, null);

		/// <summary>Performs the intent as its kind says (start the activity in a new task, start the service,
		/// send the broadcast), with the given intent's extras filled in.</summary>
		public void Send (Context context, [GeneratedEnum] Result code, Intent fillIn)
		{
			if (Canceled)
				throw new CanceledException ("PendingIntent was canceled");
			var intent = new Intent (Intent);
			if (fillIn?.Extras != null)
				intent.PutExtras (fillIn.Extras);
			if (Flags.HasFlag (PendingIntentFlags.OneShot))
				Cancel ();
			var app = (Context) Device.Application;
			Device.Invoke (() => {
				switch (Type) {
				case Kind.Activity:
					intent.AddFlags (ActivityFlags.NewTask);
					app.StartActivity (intent);
					break;
				case Kind.Service:
					app.StartService (intent);
					break;
				default:
					app.SendBroadcast (intent);
					break;
				}
			});
		}

		public override bool Equals (object obj) => obj is PendingIntent p && p.Type == Type && p.RequestCode == RequestCode && p.Intent.FilterEquals (Intent);
		public override int GetHashCode () => RequestCode;
		public override string ToString () => "PendingIntent{" + Type + " #" + RequestCode + " " + Intent + "}";

		[Register ("android/app/PendingIntent$CanceledException", DoNotGenerateAcw = true)]
		public class CanceledException : Android.Util.AndroidException
		{
			public CanceledException () { }
			public CanceledException (string message) : base (message) { }
		}
	}
}
