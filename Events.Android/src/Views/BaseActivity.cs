/*
 * Base activity for MvvmCross screens that exposes the view model typed as TViewModel.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.OS;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Support.V7.AppCompat;

namespace Events.Android.Views
{
    public abstract class BaseActivity<TViewModel> : MvxActionBarActivity where TViewModel : class, IMvxViewModel
    {
        public TViewModel ViewModel
        {
            // A non-null view model of another type makes this cast throw InvalidCastException.
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
