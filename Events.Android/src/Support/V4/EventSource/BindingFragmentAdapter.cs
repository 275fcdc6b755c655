/*
 * Restores a cacheable MvvmCross fragment view when it is created. After setup is ensured, it
 * rebuilds the view model request stored in the fragment's arguments and takes the saved state
 * bundle from the create event, then passes both to the view's OnCreate. Fragments whose type is
 * not cacheable for the hosting activity stop right after setup. If the navigation serializer or
 * the saved state converter cannot be resolved, a warning is traced and that step is skipped.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Shared.Fragments.EventSource;
using MvvmCross.Droid.Support.V4.EventSource;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Core.ViewModels;

namespace Events.Android.Support.V4.EventSource
{
	public class BindingFragmentAdapter : MvxBindingFragmentAdapter
	{
		public BindingFragmentAdapter(IMvxEventSourceFragment eventSource)
			: base(eventSource)
		{
			// The create handler works through FragmentView, so any event source that is not also
			// an IMvxFragmentView is rejected here rather than failing later.
			if (!(eventSource is IMvxFragmentView))
			{
				throw new ArgumentException("eventSource must be an IMvxFragmentView");
			}
		}

		protected override void HandleCreateCalled(object sender, MvxValueEventArgs<global::Android.OS.Bundle> bundleArgs)
		{
			// Setup is ensured for every fragment, including the non-cacheable ones that return
			// just below.
			FragmentView.EnsureSetupInitialized();

			if (!FragmentView.GetType().IsFragmentCacheable(Fragment.Activity.GetType()))
			{
				return;
			}

			MvvmCross.Droid.Support.V4.MvxFragmentExtensions.RegisterFragmentViewToCacheIfNeeded(FragmentView, Fragment.Activity.GetType());

			// The request stays null unless the arguments hold a non-empty serialized request
			// under this key and a navigation serializer resolves.
			MvxViewModelRequest request = null;
			var androidFragment = FragmentView as Fragment;
			if (androidFragment?.Arguments != null)
			{
				var arguments = androidFragment.Arguments;
				var serializedRequest = arguments.GetString("__mvxViewModelRequest");
				if (!string.IsNullOrEmpty(serializedRequest))
				{
					IMvxNavigationSerializer serializer;
					if (!Mvx.TryResolve(out serializer))
					{
						MvxTrace.Warning("Navigation Serializer not available, deserializing ViewModel Request will be hard");
					}
					else
					{
						request = serializer.Serializer.DeserializeObject<MvxViewModelRequest>(serializedRequest);
					}
				}
			}

			// Null event args and a null bundle both leave state null.
			Bundle state = null;
			if (bundleArgs?.Value != null)
				state = bundleArgs.Value;

			IMvxSavedStateConverter savedStateConverter;
			if (!Mvx.TryResolve(out savedStateConverter))
			{
				MvxTrace.Warning("Saved state converter not available - saving state will be hard");
			}
			else if (state != null || request != null)
			{
				var savedState = savedStateConverter.Read(state);
				FragmentView.OnCreate(savedState, request);
			}
		}
	}
}
