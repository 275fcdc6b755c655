/*
 * A fragment placed in MainMenuViewModel's content frame that lists documents in an MvxListView. A
 * custom adapter tints each row's progress bar with the current conference colour. The view model
 * is told to start tracking and that it is on screen in OnResume, and both are reversed in
 * OnPause, so tracking runs only while the fragment is resumed.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Events.ViewModels;
using Java.Lang;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Caching;
using MvvmCross.Platform;
using System;

namespace Events.Android.Views
{
    [MvxFragmentAttribute(typeof(MainMenuViewModel), Resource.Id.fl_content, false)]
 
    [global::Android.Runtime.Register("events.android.views.DocumentListView")]
    internal sealed class DocumentListView : BaseFragmentView<DocumentListViewModel>
    {
        protected override View CreateView(MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            var view = bindingContext.BindingInflate(Resource.Layout.view_documentlist, null, false);
            var listview = view.FindViewById<MvxListView>(Resource.Id.lst_documentlist);
            // The default adapter is replaced so every row passes through
            // DocumentListAdapter.GetView for tinting; the fragment's BindingContext is cast to
            // the Android binding context that the adapter needs.
            listview.Adapter = new DocumentListAdapter(Activity.ApplicationContext, (IMvxAndroidBindingContext)BindingContext);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel.StartTracking();
            ViewModel.SetGoneFromScreen(false);
        }

        public override void OnPause()
        {
            base.OnPause();

            ViewModel.FinishTracking();
            ViewModel.SetGoneFromScreen(true);
        }

        private sealed class DocumentListAdapter : MvxAdapter
        {
            /// <summary>
            /// The colour string is parsed only once per adapter, on the first row, and the Lazy is
            /// thread-safe. ParseColor throws if the configured string is not a valid colour.
            /// </summary>
            private readonly Lazy<global::Android.Graphics.Color> _conferenceColorInitializer = 
                    new Lazy<global::Android.Graphics.Color>(() => global::Android.Graphics.Color.ParseColor(
                                    Mvx.Resolve<IConferenceManager>().CurrentConference.Settings.ConferenceColor), true);

            public DocumentListAdapter(global::Android.Content.Context context, IMvxAndroidBindingContext bindingContext)
                : base(context, bindingContext)
            {
                
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                // The tint is reapplied on every GetView call, so recycled rows get it as well.
                View result = base.GetView(position, convertView, parent);
                SetupProgressBarColor(result.FindViewById<ProgressBar>(Resource.Id.progress_document));

                return result;
            }

            private void SetupProgressBarColor(ProgressBar progressBar)
            {
                // This expects the progress drawable to be a LayerDrawable whose Progress layer is
                // a ClipDrawable. SrcIn keeps the layer's shape and fills it with the conference
                // colour.
                var drawable = progressBar.ProgressDrawable as LayerDrawable;

                ClipDrawable layer = (ClipDrawable)drawable.FindDrawableByLayerId(global::Android.Resource.Id.Progress);
                layer.SetColorFilter(_conferenceColorInitializer.Value, PorterDuff.Mode.SrcIn);
            }
        }
    }
}
