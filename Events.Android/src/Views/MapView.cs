/*
 * A fragment that shows the view model's map points on a Google map and moves the camera to fit
 * them, together with the device's location once location permission is granted. When the fragment
 * becomes visible it requests permission, and the result decides whether UpdateCamera includes the
 * last known location. UpdateCamera publishes the bounds through a one-observer subject. The
 * fragment is that observer and applies camera moves on the main looper after a 100 ms delay.
 * Subscription waits until the map is ready and the first layout pass has run. MapEntryExt turns
 * each point entity into marker options with a rendered bitmap icon.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;

using Java.Lang;
using Nito.AsyncEx;

using Android.OS;
using Android.Views;
using Android.Content;
using Android.Runtime;
using Android.Locations;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Core;

using Events.Android.App.Permissions;
using Events.Android.Misc;
using Events.Android.Misc.Graphics;
using Events.Components.Impl;
using Events.Domain.Entities;
using Events.Utils;
using Events.ViewModels;
using Events.Android.Bindings;
using Events.Plugins.GoogleMap;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Insights = Xamarin.Insights;

using GApp = Android.App.Application;
using Android.Views.Animations;

using GoogleMapView = Android.Gms.Maps.MapView;
using CameraPosition = Android.Gms.Maps.Model.CameraPosition;

namespace Events.Android.Views
{
	[MvxFragment(typeof(MainMenuViewModel), Resource.Id.frame_container, true)]
	[Register("events.android.views.MapView")]
	internal sealed class MapView :
		BaseFragmentView<MapViewModel>,
		IOnMapReadyCallback,
		GoogleMap.IInfoWindowAdapter,
		ViewTreeObserver.IOnGlobalLayoutListener,
		IObserver<LatLngBounds>
	{
		/// <summary>
		/// Converts a MapComponent.MapType into GoogleMap's integer map-type constants through an
		/// implicit cast, as used in OnMapReady.
		/// </summary>
		sealed class MapTypeAdapter
		{
			readonly MapComponent.MapType _type;

			public MapTypeAdapter(MapComponent.MapType type)
			{
				_type = type;
			}

			public static implicit operator int(MapTypeAdapter self)
			{
				switch (self._type)
				{
					case MapComponent.MapType.Roadmap:
						return GoogleMap.MapTypeNormal;
					case MapComponent.MapType.Satellite:
						return GoogleMap.MapTypeSatellite;
				}
				// Any value other than Roadmap or Satellite falls back to MapTypeNone.
				return GoogleMap.MapTypeNone;
			}
		}

		/// <summary>
		/// Holds at most one observer, weakly, and caches the latest bounds. Subscribe replaces any
		/// earlier observer and returns the subject itself, so disposing the returned handle clears
		/// whichever observer is current.
		/// </summary>
		sealed class LocationChangedSubject : IObservable<LatLngBounds>, IDisposable
		{
			LatLngBounds _lastBounds;
			readonly WeakReference<IObserver<LatLngBounds>> _observer = new WeakReference<IObserver<LatLngBounds>>(null);

			#region IObservable implementation
			public IDisposable Subscribe(IObserver<LatLngBounds> observer)
			{
				_observer.SetTarget(observer);
				if (_lastBounds != null)
					Task.Delay(0).ContinueWith(_ => observer.OnNext(_lastBounds), TaskContinuationOptions.ExecuteSynchronously);
				return this;
			}
			#endregion

			public void Publish(LatLngBounds bounds)
			{
				// Bounds are cached even when no observer is alive, so the next Subscribe replays
				// them.
				_lastBounds = bounds;
				IObserver<LatLngBounds> observer;
				if (_observer.TryGetTarget(out observer))
					observer.OnNext(_lastBounds);
			}
			void IDisposable.Dispose()
			{
				// Only the observer is dropped; the cached bounds stay for the next subscriber.
				_observer.SetTarget(null);
			}
		}

		/// <summary>
		/// OnPermissionsResult compares this code so that results from other permission requests
		/// are ignored.
		/// </summary>
		const short PermissionsRequestId = 14171;
		/// <summary>
		/// Bound to the main looper, so posted camera moves run on the UI thread.
		/// </summary>
		readonly Handler _moveCameraHandler = new Handler(Looper.MainLooper);
		readonly LocationChangedSubject _locationChangedSubject = new LocationChangedSubject();
		/// <summary>
		/// Static, so it is shared by every instance for the life of the process. The prompt is
		/// shown at most once, even after the fragment is recreated.
		/// </summary>
		static bool PermissionsRequested = false;

		LocationManager _locationService;
		GoogleMapView _googlaMapView;
		GoogleMap _googleMap;
		IMvxAndroidBindingContext _bindingContext;
		/// <summary>
		/// Reset in CreateView for each new view and set by the first OnGlobalLayout.
		/// </summary>
		bool _mapLayoutFinished;
		/// <summary>
		/// Lets OnMapReady enable the location layer when permission was granted before the map
		/// became ready.
		/// </summary>
		bool _permissionsGranted;
		View _root;
		/// <summary>
		/// The pending delayed camera move, kept so that newer bounds or a permission result can
		/// cancel it.
		/// </summary>
		IRunnable _moveCameraAction;
		IDisposable _locationChangedSubscription;
		/// <summary>
		/// OnAllPermissionsGranted awaits this because UpdateCamera needs _locationService, which
		/// OnActivityCreated assigns.
		/// </summary>
		TaskCompletionSource _taskActivityCreated = new TaskCompletionSource();
		/// <summary>
		/// Reused by the marker click handler to measure the popup height.
		/// </summary>
		MapMarkerView _templateView;

		public MapView()
		{
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			_locationService = (LocationManager)Activity.GetSystemService(Context.LocationService);
			// Only the first call completes the source; on later calls it is already finished and
			// is left alone.
			if (_taskActivityCreated.Task.Status == TaskStatus.WaitingForActivation)
			{
				_taskActivityCreated.SetResult();
			}
		}

		protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
		{
			var view = bindingContext.BindingInflate(Resource.Layout.MapView, null, false);
			_bindingContext = bindingContext;
			_googlaMapView = view.FindViewById<GoogleMapView>(Resource.Id.map);
			// The embedded map view must receive the fragment's lifecycle calls itself; this and
			// the overrides below forward them.
			_googlaMapView.OnCreate(savedState);
			_mapLayoutFinished = false;
			_root = view;
			// OnGlobalLayout sets _mapLayoutFinished on the first layout pass and removes this
			// listener.
			_root.ViewTreeObserver.AddOnGlobalLayoutListener(this);

			var bindSet = this.CreateBindingSet<MapView, MapViewModel>();
			// Binds the view model's command to OnMapReady's info-window click handler.
			bindSet.Bind().For(v => v.OpenAppCommand).To(vm => vm.OpenAppCommand);
			bindSet.Apply();

			// The map arrives later in OnMapReady, where all map-dependent setup happens.
			_googlaMapView.GetMapAsync(this);
			return view;
		}

		public ICommand OpenAppCommand
		{
			get;
			set;
		}

		public override void OnDestroyView()
		{
			// Also removes the listener if the first layout pass never ran.
			_root.ViewTreeObserver.SafeRemoveOnGlobalLayoutListener(this);
			_googlaMapView.OnDestroy();
			_googlaMapView = null;
			_locationChangedSubscription = null;
			base.OnDestroyView();
		}

		public override void OnStart()
		{
			base.OnStart();
			// Permission results are handled only between OnStart and OnStop.
			Mvx.Resolve<IPermissionsRequestResultSource>().PermissionsRequestResultReceived += OnPermissionsResult;
			if (_locationChangedSubscription != null)
				_locationChangedSubscription = _locationChangedSubject.Subscribe(this);
		}

		public override void OnStop()
		{
			base.OnStop();
			Mvx.Resolve<IPermissionsRequestResultSource>().PermissionsRequestResultReceived -= OnPermissionsResult;
			if (_locationChangedSubscription == null)
				return;
			// Disposing clears the subject's observer. Bounds published while stopped are cached
			// and replayed on the next Subscribe.
			_locationChangedSubscription.Dispose();
		}

		public override void OnResume()
		{
			base.OnResume();
			_googlaMapView.OnResume();
		}

		public override void OnPause()
		{
			base.OnPause();
			_googlaMapView.OnPause();
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			// May run after OnDestroyView has cleared the map view.
			if (_googlaMapView == null)
				return;
			_googlaMapView.OnSaveInstanceState(outState);
		}

		public override void OnLowMemory()
		{
			base.OnLowMemory();
			if (_googlaMapView == null)
				return;
			_googlaMapView.OnLowMemory();
		}

		public void OnGlobalLayout()
		{
			// Runs only once per view because the listener removes itself.
			_root.ViewTreeObserver.SafeRemoveOnGlobalLayoutListener(this);
			_mapLayoutFinished = true;
		}

		void IOnMapReadyCallback.OnMapReady(GoogleMap googleMap)
		{
			// The callback is asynchronous and may arrive after the fragment is detached or before
			// its view model is set.
			if (Activity == null || ViewModel == null)
				return;

			_templateView = new MapMarkerView(Context);
			MvxTrace.TaggedError(GetType().Name, "OnMapReady");
			_googleMap = googleMap;
			// Each conversion renders a marker bitmap; see MapEntryExt.
			foreach (var markerOpt in ViewModel.MapPoints.Select(p => p.ToMarkerOption(Activity)))
			{
				_googleMap.AddMarker(markerOpt);
			}
			_googleMap.MapType = (int)new MapTypeAdapter(ViewModel.MapType);
			// Info windows use GetInfoContents below.
			_googleMap.SetInfoWindowAdapter(this);

			WeakEventManager.SetAnyHandler<MapView, GoogleMap, GoogleMap.MyLocationButtonClickEventArgs>(
				this, 
				_googleMap, 
				(s, e) => s.MyLocationButtonClick += e, 
				(s, e) => s.MyLocationButtonClick -= e, 
				(t, s, e) => t.OnLocationButtonClicked(s, e));
			
			// Tapping an info window runs OpenAppCommand with the marker's coordinates and title;
			// if no command is bound, nothing happens.
			WeakEventManager.SetAnyHandler<MapView, GoogleMap, GoogleMap.InfoWindowClickEventArgs>(
				this, 
				googleMap,
				(s, e) => s.InfoWindowClick += e, 
				(s, e) => s.InfoWindowClick -= e,
				(t, s, e) => 
				{
					var cmd = OpenAppCommand;
					if (cmd == null)
						return;
					cmd.Execute(new LocationPoint(e.Marker.Position.Latitude, e.Marker.Position.Longitude, e.Marker.Title));
				});
			
			// Covers permission granted before the map was ready, because OnAllPermissionsGranted
			// skips the map while _googleMap is null.
			if (_permissionsGranted)
			{
				_googleMap.MyLocationEnabled = true;
				_googleMap.UiSettings.MyLocationButtonEnabled = true;
			}

			WeakEventManager.SetAnyHandler<MapView, GoogleMap, GoogleMap.MarkerClickEventArgs>(
				this,
				googleMap,
				(s, e) => s.MarkerClick += e,
				(s, e) => s.MarkerClick -= e,
				(t, s, arg) =>
				{
					// Marking the click handled suppresses the map's default reaction, so the
					// camera centering below replaces it.
					arg.Handled = true;

					var pt = googleMap.Projection.ToScreenLocation(arg.Marker.Position);
					_templateView.Show(arg.Marker);
					// Measuring with AtMost 9999 in both dimensions yields the popup's natural
					// size.
					var spec = MeasureSpecStruct.AtMost(9999);
					_templateView.Measure((int)spec, (int)spec);
					// y marker shift so the popup appears:
					var delta = (int)(_templateView.MeasuredHeight / 2.0f) + 42;
					// Example: a measured height of 200 px gives delta 100 + 42 = 142. The camera
					// centers 142 px above the marker, which leaves room for the popup above it.
					pt.Y -= delta;

					var adjustedPosition = googleMap.Projection.FromScreenLocation(pt);
					googleMap.AnimateCamera(CameraUpdateFactory.NewLatLng(adjustedPosition));

					arg.Marker.ShowInfoWindow();
				});
			// Camera moves are observed only after layout, so MoveToBounds works on a sized map.
			if (_mapLayoutFinished)
			{
				_locationChangedSubscription = _locationChangedSubject.Subscribe(this);
			}
			else
			{
				View.AddOnGlobalLayoutAction(() => _locationChangedSubscription = _locationChangedSubject.Subscribe(this));
			}
		}

		public override bool UserVisibleHint
		{
			get
			{
				return base.UserVisibleHint;
			}
			set
			{
				base.UserVisibleHint = value;
				if (value)
				{
					// Runs each time the fragment becomes visible.
					RequestPermissions();
				}
			}
		}

		void RequestPermissions()
		{
			var perms = new RuntimePermissions(
							Strings.Permissions_locationTitle,
							Strings.Permissions_locationExplanation,
							RuntimePermission.AccessCoarseLocation,
							RuntimePermission.AccessFineLocation);
			// There are three cases. Missing permissions that were never requested get a
			// markers-only camera, then the request. Full permissions include the location.
			// Missing permissions that were already requested get markers only.
			if (perms.NotGrandedPermissions(Context).Any() && !PermissionsRequested)
			{
				// perms not granted, request first time only so if the user rejects we won't request again
				UpdateCamera(false);
				PermissionsRequested = true;
				// in the background, should get a response:
				Activity.RequestPermissions(PermissionsRequestId, perms);
			}
			else if (!perms.NotGrandedPermissions(Context).Any())
			{
				// permissions granted:
				OnAllPermissionsGranted();
			}
			else
			{
				UpdateCamera(false);
			}
		}

		void MoveToBounds(LatLngBounds bounds)
		{
			// A single point, such as one marker without a location, cannot be fitted, so the
			// camera centers on it at zoom 15.
			if (bounds.Southwest.Equals(bounds.Northeast))
			{
				// bounds are one point, there will not be a zoom to bounds
				_googleMap.MoveCamera(CameraUpdateFactory.NewCameraPosition(CameraPosition.InvokeBuilder()
																			.Target(bounds.Center)
																			.Zoom(15)
																			.Build()));
			}
			else
			{
				var scale = Activity.Resources.DisplayMetrics.Density;
				// Padding is 60 dp converted to pixels; a density of 2.0 gives 120 px.
				var padding = (int)(60 * scale);
				var cam = CameraUpdateFactory.NewLatLngBounds(bounds, padding);
				_googleMap.MoveCamera(cam);
			}
		}

		void OnPermissionsResult(object sender, PermissionsRequestResultEventArgs e)
		{
			if (!e.RequestCode.Equals(PermissionsRequestId))
			{
				return;
			}

			// Cancels any pending camera move, because new bounds are published below.
			var moveCameraAction = _moveCameraAction;
			_moveCameraAction = null;
			if (moveCameraAction != null)
			{
				_moveCameraHandler.RemoveCallbacks(moveCameraAction);
			}

			if (e.Results.All(p => p.Value == Permission.Granted))
			{
				OnAllPermissionsGranted();
			}
			else
			{
				UpdateCamera(false);
			}
		}

		/// <summary>
		/// Because the method is async void, exceptions cannot reach a caller, so they are caught
		/// and reported here.
		/// </summary>
		async void OnAllPermissionsGranted()
		{
			try
			{
				if (_googleMap != null)
				{
					_googleMap.MyLocationEnabled = true;
					_googleMap.UiSettings.MyLocationButtonEnabled = true;
				}
				await _taskActivityCreated.Task;
				UpdateCamera(true);
				_permissionsGranted = true;
			}
			catch (System.Exception e)
			{
				Insights.Report(e);
			}
		}

		void UpdateCamera(bool includeCurrentLocation)
		{
			// Tries the GPS provider's last fix first, then the network provider's.
			var lastLocation = includeCurrentLocation
				? _locationService.GetLastKnownLocation(LocationManager.GpsProvider) ?? _locationService.GetLastKnownLocation(LocationManager.NetworkProvider)
				: null;

			// The location is kept only if it lies within 50,000 m of at least one map point. A
			// device 80 km from every point gets bounds covering the markers alone.
			if (lastLocation != null)
			{
				// filter locations of the marks if location point is too far away
				if (!ViewModel.MapPoints.Select(mp => new global::Android.Locations.Location(string.Empty) { Latitude = (double)mp.Latitude, Longitude = (double)mp.Longitude })
				    .Any(ll => lastLocation.DistanceTo(ll) < 50000))
					lastLocation = null;
			}
			// Marker options are rebuilt here, re-rendering their bitmaps, only to read their
			// positions.
			var markerOptions = ViewModel.MapPoints.Select(p => p.ToMarkerOption(Activity));

			var positions = lastLocation == null
			                ? markerOptions.Select(marker => marker.Position)
			                : markerOptions.Select(marker => marker.Position)
					.Union(new[] { new LatLng(lastLocation.Latitude, lastLocation.Longitude) });

			// With no points and no usable location, nothing is published and the camera stays
			// where it is.
			if (positions.Any())
			{
				var builder = new LatLngBounds.Builder();
				var bounds = positions
					.Aggregate(builder, (bldr, pos) => bldr.Include(pos))
					.Build();
				_locationChangedSubject.Publish(bounds);
			}
		}

		private void OnLocationButtonClicked(object sender, GoogleMap.MyLocationButtonClickEventArgs e)
		{
			// A toast appears only when both the GPS and network providers are disabled.
			var isProviderDisabled = new[] { LocationManager.GpsProvider, LocationManager.NetworkProvider }.All(provider => !_locationService.IsProviderEnabled(provider));
			if (isProviderDisabled)
			{
				global::Android.Widget.Toast.MakeText(Activity, Strings.Location_needToEnableGPS, global::Android.Widget.ToastLength.Long).Show();
			}
			// Leaving the click unhandled lets the map perform its default move to the user's
			// location.
			e.Handled = false;
		}

		#region IInfoWindowAdapter implementation
		View GoogleMap.IInfoWindowAdapter.GetInfoContents(Marker marker)
		{
			// A new marker view is built on each call, separate from _templateView.
			var mapMarker = new MapMarkerView(Context);
			mapMarker.Show(marker);
			return mapMarker;
		}

		View GoogleMap.IInfoWindowAdapter.GetInfoWindow(Marker marker)
		{
			// Returning null keeps the map's default window frame around the contents from
			// GetInfoContents.
			return null;
		}
		#endregion

		#region IObserver implementation
		/// <summary>
		/// Each new bounds value cancels the pending move and schedules a new one 100 ms later, so
		/// only the last of several quick updates is applied.
		/// </summary>
		void IObserver<LatLngBounds>.OnNext(LatLngBounds value)
		{
			var moveCameraAction = _moveCameraAction;
			if (moveCameraAction != null)
			{
				_moveCameraHandler.RemoveCallbacks(moveCameraAction);
			}
			_moveCameraAction = new Java.Lang.Runnable(() => MoveToBounds(value));
			_moveCameraHandler.PostDelayed(_moveCameraAction, 100);
		}

		void IObserver<LatLngBounds>.OnError(System.Exception error)
		{
		}

		void IObserver<LatLngBounds>.OnCompleted()
		{
		}
		#endregion
	}

	static class MapEntryExt
	{
		/// <summary>
		/// Static, so MapsInitializer runs only on the first conversion in the process.
		/// </summary>
		static bool _initialized;

		public static MarkerOptions ToMarkerOption(this MapPointEntity self, Context ctx)
		{
			if (!_initialized)
			{
				MapsInitializer.Initialize(ctx.ApplicationContext);
				_initialized = true;
			}

			int anchorPointDistance = ctx.Resources.GetDimensionPixelSize(Resource.Dimension.map_marker_anchor_distance);
			global::Android.Graphics.Bitmap markerBitmap;
			// The icon view is disposed after rendering; only its bitmap is kept.
			using (var markerView = new MapMarkerIconView(ctx))
			{
				markerView.Show(self);
				markerBitmap = markerView.ToBitmap();
			}

			// With anchor distance d = 20 px and bitmap height h = 100 px, the anchor y is 1 −
			// 20/200 = 0.9. The info window anchor is 1 − 21/100 = 0.79.
			return new MarkerOptions()
				.SetTitle(self.Title)
				.SetPosition(new LatLng((double)self.Latitude, (double)self.Longitude))
				.InvokeIcon(BitmapDescriptorFactory.FromBitmap(markerBitmap))
				.Anchor(0.5f, 1 - anchorPointDistance / (2.0f * markerBitmap.Height))
				.InfoWindowAnchor(0.5f, 1 - (anchorPointDistance + 1.0f) / markerBitmap.Height)
				.SetSnippet(self.Text);
		}
	}
}
