// Stand-in for Google Play services' Android.Gms.Maps: a map view whose map keeps what it is given
// (markers, camera, map type, settings, info-window adapter) and raises its events when told to.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Gms.Maps
{
	public interface IOnMapReadyCallback : IJavaObject
	{
		void OnMapReady (GoogleMap googleMap);
	}

	[Register ("com/google/android/gms/maps/MapsInitializer", DoNotGenerateAcw = true)]
	public sealed class MapsInitializer : Java.Lang.Object
	{
		MapsInitializer () { }
		public static bool IsInitialized { get; private set; }
		public static int Initialize (Context context)
		{
			IsInitialized = true;
			return 0;
		}
	}

	/// <summary>The map's view; GetMapAsync hands its map to the callback on the main thread.</summary>
	[Register ("com/google/android/gms/maps/MapView", DoNotGenerateAcw = true)]
	public class MapView : FrameLayout
	{
		GoogleMap map;

		public MapView (Context context) : base (context) { }
		public MapView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public MapView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }
		protected MapView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>The map, once GetMapAsync was called.</summary>
		public GoogleMap Map => map;
		public string LifecycleState { get; private set; } = "new";

		public void GetMapAsync (IOnMapReadyCallback callback)
		{
			var m = map ?? (map = new GoogleMap (this));
			Android.Host.Device.Post (() => callback.OnMapReady (m));
		}

		/// <summary>
		/// These lifecycle methods only record the state's name here. The library's map view
		/// creates, shows, pauses and frees its map with them.
		/// </summary>
		public void OnCreate (Bundle savedInstanceState) => LifecycleState = "created";
		public void OnStart () => LifecycleState = "started";
		public void OnResume () => LifecycleState = "resumed";
		public void OnPause () => LifecycleState = "paused";
		public void OnStop () => LifecycleState = "stopped";
		public void OnDestroy () => LifecycleState = "destroyed";
		public void OnLowMemory () { }
		public void OnSaveInstanceState (Bundle outState) { }
	}

	[Register ("com/google/android/gms/maps/GoogleMap", DoNotGenerateAcw = true)]
	public sealed class GoogleMap : Java.Lang.Object
	{
		public const int MapTypeNone = 0;
		public const int MapTypeNormal = 1;
		public const int MapTypeSatellite = 2;
		public const int MapTypeTerrain = 3;
		public const int MapTypeHybrid = 4;

		readonly List<Marker> markers = new List<Marker> ();

		internal GoogleMap (MapView view)
		{
			View = view;
			Projection = new Projection (this);
		}

		internal MapView View { get; }
		public int MapType { get; set; } = MapTypeNormal;
		/// <summary>
		/// Only stored here, while the library then shows the device's location and the my-location
		/// button.
		/// </summary>
		public bool MyLocationEnabled { get; set; }
		public UiSettings UiSettings { get; } = new UiSettings ();
		public Projection Projection { get; }
		public CameraPosition CameraPosition { get; private set; } = new CameraPosition (new LatLng (0, 0), 2, 0, 0);
		public IReadOnlyList<Marker> Markers => markers;
		public IInfoWindowAdapter InfoWindowAdapter { get; private set; }
		public void SetInfoWindowAdapter (IInfoWindowAdapter adapter) => InfoWindowAdapter = adapter;

		public Marker AddMarker (MarkerOptions options)
		{
			var m = new Marker (this, options);
			markers.Add (m);
			return m;
		}
		internal void Remove (Marker marker) => markers.Remove (marker);
		public void Clear () => markers.Clear ();

		public void MoveCamera (CameraUpdate update) => CameraPosition = update.Apply (CameraPosition, View);
		/// <summary>
		/// Moves the camera at once, with no animation and no frames in between.
		/// </summary>
		public void AnimateCamera (CameraUpdate update) => MoveCamera (update);

		public event EventHandler<MarkerClickEventArgs> MarkerClick;
		public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;
		public event EventHandler<MyLocationButtonClickEventArgs> MyLocationButtonClick;

		/// <summary>A tap on a marker: the handlers may handle it; else the camera centres on it and its
		/// info window shows.</summary>
		public bool PerformMarkerClick (Marker marker)
		{
			var e = new MarkerClickEventArgs (false, marker);
			MarkerClick?.Invoke (this, e);
			if (!e.Handled) {
				MoveCamera (CameraUpdateFactory.NewLatLng (marker.Position));
				marker.ShowInfoWindow ();
			}
			return e.Handled;
		}

		public void PerformInfoWindowClick (Marker marker) => InfoWindowClick?.Invoke (this, new InfoWindowClickEventArgs (marker));

		public bool PerformMyLocationButtonClick ()
		{
			var e = new MyLocationButtonClickEventArgs (false);
			MyLocationButtonClick?.Invoke (this, e);
			return e.Handled;
		}

		public interface IInfoWindowAdapter : IJavaObject
		{
			Android.Views.View GetInfoContents (Marker marker);
			Android.Views.View GetInfoWindow (Marker marker);
		}

		public class MarkerClickEventArgs : EventArgs
		{
			public MarkerClickEventArgs (bool handled, Marker marker) { Handled = handled; Marker = marker; }
			public bool Handled { get; set; }
			public Marker Marker { get; }
		}

		public class InfoWindowClickEventArgs : EventArgs
		{
			public InfoWindowClickEventArgs (Marker marker) { Marker = marker; }
			public Marker Marker { get; }
		}

		public class MyLocationButtonClickEventArgs : EventArgs
		{
			public MyLocationButtonClickEventArgs (bool handled) { Handled = handled; }
			public bool Handled { get; set; }
		}
	}

	[Register ("com/google/android/gms/maps/UiSettings", DoNotGenerateAcw = true)]
	public sealed class UiSettings : Java.Lang.Object
	{
		internal UiSettings () { }
		public bool MyLocationButtonEnabled { get; set; } = true;
	}

	/// <summary>Screen points from positions (Web Mercator around the camera target, the map view's centre).</summary>
	[Register ("com/google/android/gms/maps/Projection", DoNotGenerateAcw = true)]
	public sealed class Projection : Java.Lang.Object
	{
		readonly GoogleMap map;
		internal Projection (GoogleMap map) { this.map = map; }

		double Scale => 256 * Math.Pow (2, map.CameraPosition.Zoom) * Android.Util.DisplayMetrics.Device.Density;
		static double X (double lng) => (lng + 180) / 360;
		static double Y (double lat)
		{
			var s = Math.Sin (Math.Max (-85.05, Math.Min (85.05, lat)) * Math.PI / 180);
			return 0.5 - Math.Log ((1 + s) / (1 - s)) / (4 * Math.PI);
		}

		/// <summary>
		/// The camera's tilt and bearing are ignored here, unlike the library's projection, which
		/// turns and tilts points with them.
		/// </summary>
		public Point ToScreenLocation (LatLng location)
		{
			var target = map.CameraPosition.Target;
			var x = (X (location.Longitude) - X (target.Longitude)) * Scale + map.View.Width / 2.0;
			var y = (Y (location.Latitude) - Y (target.Latitude)) * Scale + map.View.Height / 2.0;
			return new Point ((int) Math.Round (x), (int) Math.Round (y));
		}

		public LatLng FromScreenLocation (Point point)
		{
			var target = map.CameraPosition.Target;
			var x = X (target.Longitude) + (point.X - map.View.Width / 2.0) / Scale;
			var y = Y (target.Latitude) + (point.Y - map.View.Height / 2.0) / Scale;
			var lat = 90 - 360 * Math.Atan (Math.Exp ((y - 0.5) * 2 * Math.PI)) / Math.PI;
			return new LatLng (lat, x * 360 - 180);
		}
	}

	/// <summary>A camera change to apply to the map's camera.</summary>
	[Register ("com/google/android/gms/maps/CameraUpdate", DoNotGenerateAcw = true)]
	public sealed class CameraUpdate : Java.Lang.Object
	{
		readonly Func<CameraPosition, MapView, CameraPosition> apply;
		internal CameraUpdate (string description, Func<CameraPosition, MapView, CameraPosition> apply)
		{
			Description = description;
			this.apply = apply;
		}
		public string Description { get; }
		internal CameraPosition Apply (CameraPosition current, MapView view) => apply (current, view);
		public override string ToString () => Description;
	}

	public static class CameraUpdateFactory
	{
		public static CameraUpdate NewCameraPosition (CameraPosition cameraPosition)
			=> new CameraUpdate ("position " + cameraPosition, (c, v) => cameraPosition);
		public static CameraUpdate NewLatLng (LatLng latLng)
			=> new CameraUpdate ("target " + latLng, (c, v) => new CameraPosition (latLng, c.Zoom, c.Tilt, c.Bearing));
		public static CameraUpdate NewLatLngBounds (LatLngBounds bounds, int padding) => NewLatLngBounds (bounds, 0, 0, padding);

		/// <summary>Centres on the bounds at the largest zoom that fits them (less the padding) in the view.</summary>
		public static CameraUpdate NewLatLngBounds (LatLngBounds bounds, int width, int height, int padding)
			=> new CameraUpdate ("bounds " + bounds + " padding " + padding, (c, v) => {
				// With a view of width or height 0, as before layout, this stub still picks a
				// zoom: the size becomes at least 1 pixel, so the zoom clamps to about 0. The
				// library throws an IllegalStateException for a map of size 0.
				double w = Math.Max (1, (width > 0 ? width : v?.Width ?? 1080) - 2 * padding), h = Math.Max (1, (height > 0 ? height : v?.Height ?? 1920) - 2 * padding);
				var lngSpan = Math.Max (1e-9, (bounds.Northeast.Longitude - bounds.Southwest.Longitude + 360) % 360);
				var latSpan = Math.Max (1e-9, Math.Abs (bounds.Northeast.Latitude - bounds.Southwest.Latitude));
				var density = Android.Util.DisplayMetrics.Device.Density;
				var zoom = Math.Min (Math.Log (w * 360 / (lngSpan * 256 * density), 2), Math.Log (h * 170 / (latSpan * 256 * density), 2));
				return new CameraPosition (bounds.Center, (float) Math.Max (0, Math.Min (21, zoom)), c.Tilt, c.Bearing);
			});
	}
}
