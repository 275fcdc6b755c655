/*
 * Fragment view for UniversalWebComponentViewModel, placed in fragment_holder under the
 * MainMenuViewModel host and not added to the back stack. In the error state the left button opens
 * the menu, while the right button does nothing.
 */
using Com.Lilarcor.Cheeseknife;
using Android.App;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Android.Support.V7.Widget;
using MvvmCross.Platform;
using Android.Runtime;
using Events.ViewModels;
using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.Views
{
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.fragment_holder, false)]
    [Register ("events.android.views.UniversalWebComponentView")]
    internal class UniversalWebComponentView : BaseUniversalWebView<UniversalWebComponentViewModel>
    {
        protected override void OnLeftButtonErrorAction()
        {
            ViewModel.OpenMenu();
        }


        protected override void OnRightButtonErrorAction()
        {
        }

        /// <summary>
        /// When the left button shows the menu icon, this returns false without consulting the base
        /// class, so the back press is reported as unhandled.
        /// </summary>
        public override bool OnBackPressed()
        {
            var isHandled = false;
            if (ViewModel.LeftButtonImageType != Components.Impl.WebViewImageType.E_MENU)
            {
                isHandled = base.OnBackPressed();
            }
            return isHandled;
        }
    }

}
