/*
 * Hosts a web view fragment for the first networking login inside an activity whose toolbar is
 * white and shows a home icon tinted with the current conference's color. The fragment shares this
 * activity's view model. The view model's LeftButtonImageType is bound to ToolbarHomeImage, so the
 * icon changes when that property changes. Tapping the home button calls the fragment's
 * left-button handler instead of the default up navigation, and closing the activity as a modal
 * view finishes it.
 */
using System;
using System.Text;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using MvvmCross.Platform;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Views;
using Events.ViewModels;

namespace Events.Android.Views
{
    [Activity(Label = "NetworkingLoginStartView",
        ParentActivity=typeof(NetworkingLoginStartView),
        Theme = "@style/Theme.Bravodor",
        ScreenOrientation = ScreenOrientation.Portrait)]
    internal sealed class NetworkingLoginView : BaseActionBarActivity<NetworkingLoginViewModel>,
        IModalView
    {
        private Components.Impl.WebViewImageType _toolbarHomeImage;

        private UniversalWebView _view;
        private global::Android.Graphics.Color _conferenceColor;

        public NetworkingLoginView()
        { }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.web_start);

            // Built through the IoC container so its dependencies are injected; its own toolbar is
            // hidden because this activity supplies one.
            _view = Mvx.IocConstruct<UniversalWebView>();
            _view.ToolbarHidden = true;
            _view.ViewModel = ViewModel;

            SupportFragmentManager
                .BeginTransaction()
                .Add(Resource.Id.web_content, _view)
                .Commit();

            // Set before the binding below is created, because the ToolbarHomeImage setter tints
            // the icon with this color.
            _conferenceColor = global::Android.Graphics.Color.ParseColor(Mvx.Resolve<IConferenceManager>().CurrentConference.Settings.ConferenceColor);
            var toolbar = FindViewById<Toolbar>(Resource.Id.web_toolbar);
            toolbar.SetBackgroundColor(global::Android.Graphics.Color.White);
            SetSupportActionBar(toolbar);
            SupportActionBar.Title = Strings.Title_firstLogin;
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // Created last because the setter needs both SupportActionBar and _conferenceColor to
            // be ready.
            this.CreateBindingSet<NetworkingLoginView, NetworkingLoginViewModel>().Bind()
                .For(v => v.ToolbarHomeImage).To(vm => vm.LeftButtonImageType).Apply();
        }

        public Components.Impl.WebViewImageType ToolbarHomeImage
        {
            get { return _toolbarHomeImage; }
            set
            {
                // An unchanged value skips reloading and re-tinting the drawable.
                if (_toolbarHomeImage == value)
                {
                    return;
                }
                _toolbarHomeImage = value;
                // The converter turns the enum into a drawable resource name, which is then looked
                // up among this package's drawables.
                var name = (string)new WebViewIconConverter().Convert(value, typeof(string), null, null);
                var id = Resources.GetIdentifier(name, "drawable", PackageName);
                using (var icon = Resources.GetDrawable(id))
                {
                    // SrcIn keeps the icon's shape and replaces its visible pixels with the
                    // conference color.
                    icon.SetColorFilter(_conferenceColor, global::Android.Graphics.PorterDuff.Mode.SrcIn);
                    SupportActionBar.SetHomeAsUpIndicator(icon);
                }
            }
        }

        public override bool OnOptionsItemSelected(global::Android.Views.IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Home is the toolbar's up button, enabled in OnCreate; it goes to the fragment's
                // left-button handling and is reported as handled.
                case global::Android.Resource.Id.Home:
                    _view.LeftButton_Clicked();
                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        void IModalView.Close()
        {
            Finish();
        }
    }
}
