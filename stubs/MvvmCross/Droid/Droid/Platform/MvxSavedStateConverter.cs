// Stand-in for MvvmCross 4's saved-state converter (MvvmCross.Droid.Platform): view model state kept in an Android
// bundle across re-creation.
using Android.OS;
using MvvmCross.Core.ViewModels;

namespace MvvmCross.Droid.Platform
{
	public interface IMvxSavedStateConverter
	{
		IMvxBundle Read(Bundle bundle);
		void Write(Bundle bundle, IMvxBundle savedState);
	}

	/// <summary>
	/// The state's strings go into an inner bundle under one key; Read gives null when there is none.
	/// </summary>
	public class MvxSavedStateConverter : IMvxSavedStateConverter
	{
		private const string ExtrasKey = "MvxSaveStateExtras";

		public IMvxBundle Read(Bundle bundle)
		{
			var extras = bundle?.GetBundle(ExtrasKey);
			if (extras == null)
				return null;
			var state = new MvxBundle();
			foreach (var key in extras.KeySet())
				state.Data[key] = extras.GetString(key);
			return state;
		}

		public void Write(Bundle bundle, IMvxBundle savedState)
		{
			if (savedState == null || savedState.Data.Count == 0)
				return;
			var extras = new Bundle();
			foreach (var pair in savedState.Data)
				extras.PutString(pair.Key, pair.Value);
			bundle.PutBundle(ExtrasKey, extras);
		}
	}
}
