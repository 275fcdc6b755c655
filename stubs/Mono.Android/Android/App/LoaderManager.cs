// Stand-in for Mono.Android's Android.App.LoaderManager: an activity's loaders, started with the activity
// and reset when it is destroyed; results go to the callbacks on the main thread.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/LoaderManager", DoNotGenerateAcw = true)]
	public abstract class LoaderManager : Java.Lang.Object
	{
		protected LoaderManager () { }
		protected LoaderManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract Loader InitLoader (int id, Bundle args, ILoaderCallbacks callback);
		public abstract Loader RestartLoader (int id, Bundle args, ILoaderCallbacks callback);
		public abstract void DestroyLoader (int id);
		public abstract Loader GetLoader (int id);

		public interface ILoaderCallbacks : IJavaObject
		{
			Loader OnCreateLoader (int id, Bundle args);
			void OnLoadFinished (Loader loader, Java.Lang.Object data);
			void OnLoaderReset (Loader loader);
		}
	}

	sealed class ActivityLoaderManager : LoaderManager
	{
		sealed class Info
		{
			public Loader Loader;
			public ILoaderCallbacks Callbacks;
			public bool HasData;
			public Java.Lang.Object Data;
		}

		readonly Dictionary<int, Info> loaders = new Dictionary<int, Info> ();
		bool started;

		Loader Create (int id, Bundle args, ILoaderCallbacks callback)
		{
			var info = new Info { Callbacks = callback, Loader = callback.OnCreateLoader (id, args) };
			info.Loader.Id = id;
			info.Loader.Listener = (l, data) => {
				if (!loaders.TryGetValue (id, out var current) || current != info)
					return;
				info.HasData = true;
				info.Data = data;
				if (started)
					info.Callbacks.OnLoadFinished (l, data);
			};
			loaders [id] = info;
			if (started)
				info.Loader.StartLoading ();
			return info.Loader;
		}

		public override Loader InitLoader (int id, Bundle args, ILoaderCallbacks callback)
		{
			if (!loaders.TryGetValue (id, out var info))
				return Create (id, args, callback);
			info.Callbacks = callback;
			// The data is delivered by a post here, while Android calls OnLoadFinished straight
			// from InitLoader.
			if (info.HasData && started)
				Android.Host.Device.Post (() => info.Callbacks.OnLoadFinished (info.Loader, info.Data));
			return info.Loader;
		}

		public override Loader RestartLoader (int id, Bundle args, ILoaderCallbacks callback)
		{
			DestroyLoader (id);
			return Create (id, args, callback);
		}

		public override void DestroyLoader (int id)
		{
			if (!loaders.TryGetValue (id, out var info))
				return;
			loaders.Remove (id);
			if (info.HasData)
				info.Callbacks.OnLoaderReset (info.Loader);
			info.Loader.Reset ();
		}

		public override Loader GetLoader (int id) => loaders.TryGetValue (id, out var info) ? info.Loader : null;

		internal void Start ()
		{
			started = true;
			foreach (var info in new List<Info> (loaders.Values))
				if (!info.Loader.IsStarted)
					info.Loader.StartLoading ();
		}

		internal void Stop ()
		{
			started = false;
			foreach (var info in new List<Info> (loaders.Values))
				info.Loader.StopLoading ();
		}

		internal void Destroy ()
		{
			foreach (var id in new List<int> (loaders.Keys))
				DestroyLoader (id);
		}
	}
}
