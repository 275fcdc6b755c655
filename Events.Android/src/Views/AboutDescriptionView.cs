/*
 * Fragment that shows the view model's HTML content in a WebView with a transparent background.
 * CreateView inflates the layout and finds the WebView. Each OnResume reconfigures the WebView and
 * reloads it from ViewModel.HtmlContent, and OnDestroyView disposes it and drops the reference.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;

using Events.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.Views
{
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.content_frame, true), Register("events.android.views.AboutDescriptionView")]
    internal sealed class AboutDescriptionView : BaseFragmentView<AboutDescriptionViewModel>
    {
        private WebView _webView;

        public AboutDescriptionView()
        {
        }

        protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            var view = bindingContext.BindingInflate(Resource.Layout.view_about_description, null, false);

            _webView = view.FindViewById<WebView>(Resource.Id.content_web_view);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Transparent, so the fragment's own background shows behind the page instead of the
            // WebView's default fill.
            _webView.SetBackgroundColor(Color.Transparent);

            SetupContent();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            // The null check and the reset below let a repeated OnDestroyView pass without
            // touching a WebView that has already been disposed.
            if (_webView != null)
            {
                _webView.Dispose();
                _webView = null;
            }
        }

        void SetupContent()
        {
            // The content is read on every resume, so a change to HtmlContent shows up the next
            // time the fragment resumes.
            var htmlContent = ViewModel.HtmlContent;

            var settings = _webView.Settings;
            settings.JavaScriptEnabled = true;
            settings.DomStorageEnabled = true;
            settings.AllowFileAccess = false;
            settings.AllowFileAccessFromFileURLs = false;
            settings.AllowUniversalAccessFromFileURLs = false;
            settings.AllowContentAccess = true;
            settings.DefaultTextEncodingName = "utf-8";
            // The asset base URL makes relative links and resources in the HTML resolve against
            // the app's assets folder.
            _webView.LoadDataWithBaseURL("file:///android_asset/", htmlContent, "text/html", "UTF-8", null);
        }
    }
}
