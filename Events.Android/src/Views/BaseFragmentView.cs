/*
 * Base MvvmCross fragment for the app's screens. OnCreateView is sealed and passes the binding
 * context to the abstract CreateView that each subclass implements, and OnRestoreInstanceState
 * runs only when a saved state bundle exists. The nested EmptyViewImpl provides a placeholder
 * screen: a white container with a centred spinner in the conference colour. The generic subclass
 * narrows ViewModel to a specific BaseViewModel type by casting.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using Events.ViewModels;

using DK.Ostebaronen.Droid.ViewPagerIndicator;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events.Android.Views
{
	using EventArgs = Events.ViewModels.BaseViewModel.CultureChangedEventArgs;

	internal abstract class BaseFragmentView : Events.Android.Support.V4.Fragment
	{
		protected abstract View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState);

		protected BaseFragmentView()
		{
			// Hooks up the MvvmCross lifecycle listeners; the constructor that takes a Java
			// reference does not.
			this.AddEventListeners();
		}

		protected BaseFragmentView(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		protected virtual void OnRestoreInstanceState(Bundle state) { }

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);

			if (savedInstanceState != null)
				OnRestoreInstanceState(savedInstanceState);
		}

		public sealed override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The base result is discarded; only the view built by CreateView is returned.
			base.OnCreateView(inflater, container, savedInstanceState);
			return CreateView((IMvxAndroidBindingContext)BindingContext, container, savedInstanceState);
		}

		public static BaseFragmentView EmptyView
		{
			get
			{
				// A new placeholder fragment is built on every access.
				return new EmptyViewImpl();
			}
		}

		public new virtual BaseViewModel ViewModel
		{
			get
			{
				// Throws InvalidCastException if the bound view model is not a BaseViewModel.
				return (BaseViewModel)base.ViewModel;
			}
			set
			{
				base.ViewModel = value;
			}
		}

		private sealed class EmptyViewImpl : BaseFragmentView
		{
			private global::Android.Graphics.Color ConferenceColor
			{
				get
				{
					// Read from the current conference through the service locator each time it is
					// needed; ParseColor throws on a malformed setting.
					return global::Android.Graphics.Color.ParseColor(Mvx.Resolve<IConferenceManager>().CurrentConference.Settings.ConferenceColor);
				}
			}

			protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
			{
				// Define Layout container
				var container = new RelativeLayout(this.Activity);
				container.SetBackgroundColor(global::Android.Graphics.Color.White);

				// Define ProgressBar
				var progressView = new ProgressBar(Activity);
				progressView.IndeterminateDrawable.SetColorFilter(ConferenceColor, PorterDuff.Mode.SrcIn);
				// Converts 60 dp to pixels for this display's density, used for both sides of the
				// spinner.
				var size = (int)global::Android.Util.TypedValue.ApplyDimension(global::Android.Util.ComplexUnitType.Dip, 60, Resources.DisplayMetrics);
				var progresParams = new RelativeLayout.LayoutParams(size, size);
				progresParams.AddRule(LayoutRules.CenterInParent);
				progressView.LayoutParameters = progresParams;
				progressView.Activated = true;

				container.AddView(progressView);

				return container;
			}
		}
	}

	internal abstract class BaseFragmentView<TViewModel> : BaseFragmentView
		where TViewModel : BaseViewModel
	{
		protected BaseFragmentView() { }

		public new virtual TViewModel ViewModel
		{
			get { return (TViewModel) base.ViewModel; }
			set { base.ViewModel = value; }
		}
	}
}
