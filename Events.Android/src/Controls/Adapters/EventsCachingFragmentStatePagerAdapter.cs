/*
 * Supplies pages to an MvvmCross caching fragment pager from a fixed list of fragment descriptors.
 * For a position, GetItem creates the fragment from its Java class name and then attaches a view
 * model. It skips that step when the fragment type is cacheable for the current top activity and
 * saved state is passed in. If the descriptor carries no view model, one is loaded through the
 * view model loader from the descriptor's type and parameter object. Titles and tags are read from
 * the same list, so every position must be a valid index into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Java.Lang;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace Events.Android.Controls.Adapters
{
    public class EventsCachingFragmentStatePagerAdapter : MvxCachingFragmentPagerAdapter
    {
        private readonly Context _context;
        /// <summary>
        /// JNI constructor used when the Java peer is rebuilt; it leaves _context and Fragments
        /// unset.
        /// </summary>
        protected EventsCachingFragmentStatePagerAdapter(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public EventsCachingFragmentStatePagerAdapter(Context context, FragmentManager fragmentManager, IList<FragmentInfo> fragments)
            : base(fragmentManager)
        {
            _context = context;
            Fragments = fragments;
        }

        public override int Count
        {
            // Enumerable.Count on an IList reads the list's own Count, so this is not a full
            // enumeration.
            get { return Fragments.Count(); }
        }

        public IList<FragmentInfo> Fragments { get; }

        protected static string FragmentJavaName(Type fragmentType)
        {
            // Fragment.Instantiate needs a Java class name, so the managed type is mapped to its
            // registered Java class.
            return Class.FromType(fragmentType).Name;
        }

        public override Fragment GetItem(int position, Fragment.SavedState fragmentSavedState = null)
        {
            var info = Fragments[position];

            var fragment = Fragment.Instantiate(_context, FragmentJavaName(info.FragmentType));

            var mvxFragmentView = fragment as IMvxFragmentView;
            if (mvxFragmentView == null)
                return fragment;

            // When the fragment type is cacheable in the current top activity and saved state is
            // supplied, the fragment is returned without a view model being assigned here.
            if (mvxFragmentView.GetType().IsFragmentCacheable(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity.GetType()) &&
                fragmentSavedState != null)
            {
                return fragment;
            }

            // A view model preset on the descriptor wins; otherwise a new one is loaded for this
            // position.
            var viewModel = info.ViewModel ?? CreateViewModel(position);
            mvxFragmentView.ViewModel = viewModel;

            return fragment;
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(Fragments[position].Title);
        }

        protected override string GetTag(int position)
        {
            return Fragments[position].Tag;
        }

        private IMvxViewModel CreateViewModel(int position)
        {
            var info = Fragments[position];

            MvxBundle bundle = null;

            // Without a parameter object the request carries a null bundle.
            if (info.ParameterValuesObject != null)
            {
                // The parameter object's properties are flattened into a dictionary that backs the
                // bundle.
                bundle = new MvxBundle(info.ParameterValuesObject.ToSimplePropertyDictionary());
            }

            var request = new MvxViewModelRequest(info.ViewModelType, bundle, null, null);

            return Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
        }
    }
}
