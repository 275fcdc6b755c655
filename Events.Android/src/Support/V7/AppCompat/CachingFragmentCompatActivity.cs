using System;

using Events.Android.Presentation;

using MvvmCross.Core.ViewModels;

namespace Events.Android.Support.V7.AppCompat
{
    using global::Android.Runtime;

    using MvvmCross.Droid.Support.V7.AppCompat;

    /// <summary>
    /// A caching fragment activity that the app's presenter can show fragments in and close them
    /// from, popping back to its first screen when asked to.
    /// </summary>
    internal abstract class CachingFragmentCompatActivity : MvxCachingFragmentCompatActivity, IFragmentHost
    {
        protected CachingFragmentCompatActivity(IntPtr ptr, JniHandleOwnership ownership)
            : base(ptr, ownership)
        { }

        protected CachingFragmentCompatActivity()
            : base()
        { }

        /// <summary>
        /// PopToRoot empties the back stack, leaving the fragment the host started with; otherwise
        /// the view model's own fragment is closed.
        /// </summary>
        public bool Close(IMvxViewModel viewModel, CloseMode closeMode)
        {
            if (closeMode == CloseMode.PopToRoot)
            {
                SupportFragmentManager.PopBackStackImmediate(null, global::Android.Support.V4.App.FragmentManager.PopBackStackInclusive);
                return true;
            }

            return Close(viewModel);
        }
    }
}
