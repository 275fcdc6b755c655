/*
 * A generic base activity that retypes the MvvmCross ViewModel property as TViewModel. The getter
 * casts, so reading it when a view model of another type is set throws InvalidCastException.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V7.AppCompat;

namespace Events.Android.Views
{
    public abstract class BaseActionBarActivity<TViewModel> : MvxActionBarActivity where TViewModel : class, IMvxViewModel
    {
        protected BaseActionBarActivity()
        {
        }

        public new TViewModel ViewModel
        {
            get
            {
                return (TViewModel) base.ViewModel;
            }
            set
            {
                base.ViewModel = value;
            }
        }
    }
}
