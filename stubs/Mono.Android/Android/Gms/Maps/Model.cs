// Stand-in for Google Play services' Android.Gms.Maps.Model: positions, bounds, camera positions,
// markers and their options, bitmap descriptors.
using System;
using System.Globalization;
using Android.Graphics;
using Android.Runtime;

namespace Android.Gms.Maps.Model
{
	[Register ("com/google/android/gms/maps/model/LatLng", DoNotGenerateAcw = true)]
	public sealed class LatLng : Java.Lang.Object
	{
		public LatLng (double latitude, double longitude)
		{
			Latitude = Math.Max (-90, Math.Min (90, latitude));
			Longitude = longitude >= -180 && longitude < 180 ? longitude : ((longitude - 180) % 360 + 360) % 360 - 180;
		}
		public double Latitude { get; }
		public double Longitude { get; }
		public override bool Equals (object obj) => obj is LatLng o && o.Latitude == Latitude && o.Longitude == Longitude;
		public override int GetHashCode () => Latitude.GetHashCode () * 31 + Longitude.GetHashCode ();
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "lat/lng: ({0},{1})", Latitude, Longitude);
	}

	[Register ("com/google/android/gms/maps/model/LatLngBounds", DoNotGenerateAcw = true)]
	public sealed class LatLngBounds : Java.Lang.Object
	{
		public LatLngBounds (LatLng southwest, LatLng northeast)
		{
			if (northeast.Latitude < southwest.Latitude)
				throw new Java.Lang.IllegalArgumentException ($"southern latitude exceeds northern latitude ({southwest.Latitude} > {northeast.Latitude})");
			Southwest = southwest;
			Northeast = northeast;
		}
		public LatLng Southwest { get; }
		public LatLng Northeast { get; }
		public LatLng Center {
			get {
				var lat = (Southwest.Latitude + Northeast.Latitude) / 2;
				double w = Southwest.Longitude, e = Northeast.Longitude;
				var lng = w <= e ? (w + e) / 2 : (w + e + 360) / 2;
				return new LatLng (lat, lng);
			}
		}
		bool ContainsLongitude (double lng)
			=> Southwest.Longitude <= Northeast.Longitude ? Southwest.Longitude <= lng && lng <= Northeast.Longitude : Southwest.Longitude <= lng || lng <= Northeast.Longitude;
		public bool Contains (LatLng point) => Southwest.Latitude <= point.Latitude && point.Latitude <= Northeast.Latitude && ContainsLongitude (point.Longitude);
		public override bool Equals (object obj) => obj is LatLngBounds o && o.Southwest.Equals (Southwest) && o.Northeast.Equals (Northeast);
		public override int GetHashCode () => Southwest.GetHashCode () * 31 + Northeast.GetHashCode ();
		public override string ToString () => $"LatLngBounds{{southwest={Southwest}, northeast={Northeast}}}";

		[Register ("com/google/android/gms/maps/model/LatLngBounds$Builder", DoNotGenerateAcw = true)]
		public sealed class Builder : Java.Lang.Object
		{
			double south = double.PositiveInfinity, north = double.NegativeInfinity, west = double.NaN, east = double.NaN;

			public Builder () { }

			public Builder Include (LatLng point)
			{
				south = Math.Min (south, point.Latitude);
				north = Math.Max (north, point.Latitude);
				var lng = point.Longitude;
				if (double.IsNaN (west)) {
					west = east = lng;
				} else if (!(west <= east ? west <= lng && lng <= east : west <= lng || lng <= east)) {
					if (((west - lng) + 360) % 360 < ((lng - east) + 360) % 360)
						west = lng;
					else
						east = lng;
				}
				return this;
			}

			public LatLngBounds Build ()
			{
				if (double.IsNaN (west))
					throw new Java.Lang.IllegalStateException ("no included points");
				return new LatLngBounds (new LatLng (south, west), new LatLng (north, east));
			}
		}
	}

	[Register ("com/google/android/gms/maps/model/CameraPosition", DoNotGenerateAcw = true)]
	public sealed class CameraPosition : Java.Lang.Object
	{
		/// <summary>
		/// Tilt and bearing are kept as given here, while the library rejects a tilt outside 0 to
		/// 90 and brings the bearing into 0 to 360.
		/// </summary>
		public CameraPosition (LatLng target, float zoom, float tilt, float bearing)
		{
			Target = target;
			Zoom = zoom;
			Tilt = tilt;
			Bearing = bearing;
		}
		public LatLng Target { get; }
		public float Zoom { get; }
		public float Tilt { get; }
		public float Bearing { get; }
		public static CameraPosition FromLatLngZoom (LatLng target, float zoom) => new CameraPosition (target, zoom, 0, 0);
		public static Builder InvokeBuilder () => new Builder ();
		public static Builder InvokeBuilder (CameraPosition camera) => new Builder (camera);
		public override string ToString () => $"CameraPosition{{target={Target}, zoom={Zoom}, tilt={Tilt}, bearing={Bearing}}}";

		[Register ("com/google/android/gms/maps/model/CameraPosition$Builder", DoNotGenerateAcw = true)]
		public sealed class Builder : Java.Lang.Object
		{
			LatLng target;
			float zoom, tilt, bearing;
			public Builder () { }
			public Builder (CameraPosition previous)
			{
				target = previous.Target;
				zoom = previous.Zoom;
				tilt = previous.Tilt;
				bearing = previous.Bearing;
			}
			public Builder Target (LatLng location) { target = location; return this; }
			public Builder Zoom (float zoom) { this.zoom = zoom; return this; }
			public Builder Tilt (float tilt) { this.tilt = tilt; return this; }
			public Builder Bearing (float bearing) { this.bearing = bearing; return this; }
			public CameraPosition Build () => new CameraPosition (target, zoom, tilt, bearing);
		}
	}

	[Register ("com/google/android/gms/maps/model/BitmapDescriptor", DoNotGenerateAcw = true)]
	public sealed class BitmapDescriptor : Java.Lang.Object
	{
		internal BitmapDescriptor (string description, Bitmap bitmap)
		{
			Description = description;
			Bitmap = bitmap;
		}
		public string Description { get; }
		public Bitmap Bitmap { get; }
		public override string ToString () => Description;
	}

	public static class BitmapDescriptorFactory
	{
		static void CheckInitialized ()
		{
			if (!MapsInitializer.IsInitialized)
				throw new Java.Lang.NullPointerException ("IBitmapDescriptorFactory is not initialized");
		}

		public static BitmapDescriptor FromBitmap (Bitmap image)
		{
			CheckInitialized ();
			return new BitmapDescriptor ("bitmap " + image, image);
		}
	}

	[Register ("com/google/android/gms/maps/model/MarkerOptions", DoNotGenerateAcw = true)]
	public sealed class MarkerOptions : Java.Lang.Object
	{
		public MarkerOptions () { }
		public LatLng Position { get; private set; }
		public string Title { get; private set; }
		public string Snippet { get; private set; }
		public BitmapDescriptor Icon { get; private set; }
		public float AnchorU { get; private set; } = 0.5f;
		public float AnchorV { get; private set; } = 1f;
		public float InfoWindowAnchorU { get; private set; } = 0.5f;
		public float InfoWindowAnchorV { get; private set; }

		public MarkerOptions SetPosition (LatLng latlng) { Position = latlng ?? throw new Java.Lang.IllegalArgumentException ("latlng cannot be null - a position is required."); return this; }
		public MarkerOptions SetTitle (string title) { Title = title; return this; }
		public MarkerOptions SetSnippet (string snippet) { Snippet = snippet; return this; }
		public MarkerOptions InvokeIcon (BitmapDescriptor icon) { Icon = icon; return this; }
		public MarkerOptions SetIcon (BitmapDescriptor icon) => InvokeIcon (icon);
		public MarkerOptions Anchor (float u, float v) { AnchorU = u; AnchorV = v; return this; }
		public MarkerOptions InfoWindowAnchor (float u, float v) { InfoWindowAnchorU = u; InfoWindowAnchorV = v; return this; }
	}

	[Register ("com/google/android/gms/maps/model/Marker", DoNotGenerateAcw = true)]
	public sealed class Marker : Java.Lang.Object
	{
		static int nextId;
		readonly GoogleMap map;

		internal Marker (GoogleMap map, MarkerOptions options)
		{
			this.map = map;
			Id = "m" + System.Threading.Interlocked.Increment (ref nextId);
			Position = options.Position;
			Title = options.Title;
			Snippet = options.Snippet;
			Icon = options.Icon;
		}

		public string Id { get; }
		public LatLng Position { get; set; }
		public string Title { get; set; }
		public string Snippet { get; set; }
		public BitmapDescriptor Icon { get; private set; }
		public void SetIcon (BitmapDescriptor icon) => Icon = icon;
		public Java.Lang.Object Tag { get; set; }
		public bool IsInfoWindowShown { get; private set; }

		/// <summary>The info window's contents (from the map's adapter) while shown.</summary>
		public Android.Views.View InfoWindowView { get; private set; }

		public void ShowInfoWindow ()
		{
			IsInfoWindowShown = true;
			var adapter = map.InfoWindowAdapter;
			InfoWindowView = adapter == null ? null : adapter.GetInfoWindow (this) ?? adapter.GetInfoContents (this);
		}

		public void Remove () => map.Remove (this);
		public override bool Equals (object obj) => obj is Marker m && m.Id == Id;
		public override int GetHashCode () => Id.GetHashCode ();
	}
}
