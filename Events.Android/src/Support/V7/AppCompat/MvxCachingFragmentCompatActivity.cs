/*
 * Gives the caching AppCompat activity a strongly typed ViewModel property, so subclasses read
 * their view model as TViewModel instead of casting it themselves.
 */
using System;

using Android.Views;
using Android.Support.V7.Widget;

using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Views;

using MvvmCross.Plugins.Messenger;

namespace Events.Android.Support.V7.AppCompat
{
    using global::Android.Runtime;

    using MvvmCross.Droid.Support.V7.AppCompat;

    /// <summary>
    /// Caching activity with a strongly typed ViewModel.
    /// </summary>
    /// <typeparam name="TViewModel">The type of the view model.</typeparam>
    internal abstract class MvxCachingFragmentCompatActivity<TViewModel> : MvxCachingFragmentCompatActivity, IMvxAndroidView<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        /// <summary>
        /// Constructor the Xamarin.Android runtime uses to wrap an existing Java object; subclasses
        /// keep a matching one.
        /// </summary>
        protected MvxCachingFragmentCompatActivity(IntPtr ptr, JniHandleOwnership ownership)
            : base(ptr, ownership)
        { }

        protected MvxCachingFragmentCompatActivity() 
            : base()
        { }

        public new TViewModel ViewModel
        {
            // Casts the base value: a null view model passes through, while one of another type
            // throws InvalidCastException.
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
