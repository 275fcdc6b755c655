// Stand-in for MvvmCross 4's caching fragment pager adapters (MvvmCross.Droid.Support.V4): pages are fragments added
// to the pager through its fragment manager; a page's fragment is looked up by its tag before a new one is made.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Platform;

namespace MvvmCross.Droid.Support.V4
{
	public abstract class MvxCachingFragmentPagerAdapter : PagerAdapter
	{
		private readonly FragmentManager _fragmentManager;
		private FragmentTransaction _currentTransaction;
		private Fragment _currentPrimaryItem;

		protected MvxCachingFragmentPagerAdapter(FragmentManager fragmentManager)
		{
			_fragmentManager = fragmentManager;
		}

		protected MvxCachingFragmentPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>
		/// The fragment of the page (given the state it saved before, if any).
		/// </summary>
		public abstract Fragment GetItem(int position, Fragment.SavedState fragmentSavedState = null);

		protected virtual string GetTag(int position)
		{
			return null;
		}

		public override void StartUpdate(ViewGroup container)
		{
		}

		public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
		{
			var tag = GetTag(position) ?? "android:switcher:" + container.Id + ":" + position;
			var fragment = _fragmentManager.FindFragmentByTag(tag);
			if (fragment != null)
				return fragment;
			if (_currentTransaction == null)
				_currentTransaction = _fragmentManager.BeginTransaction();
			fragment = GetItem(position);
			fragment.SetMenuVisibility(false);
			fragment.UserVisibleHint = false;
			_currentTransaction.Add(container.Id, fragment, tag);
			return fragment;
		}

		/// <summary>
		/// This stub removes the page's fragment without saving its state first, unlike the
		/// MvvmCross adapter, which keeps the saved state of each removed page so it can be handed
		/// back through GetItem when the page is made again.
		/// </summary>
		public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
		{
			var fragment = (Fragment)@object;
			if (_currentTransaction == null)
				_currentTransaction = _fragmentManager.BeginTransaction();
			_currentTransaction.Remove(fragment);
			if (fragment == _currentPrimaryItem)
				_currentPrimaryItem = null;
		}

		public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
		{
			var fragment = @object as Fragment;
			if (fragment == _currentPrimaryItem)
				return;
			if (_currentPrimaryItem != null)
			{
				_currentPrimaryItem.SetMenuVisibility(false);
				_currentPrimaryItem.UserVisibleHint = false;
			}
			if (fragment != null)
			{
				fragment.SetMenuVisibility(true);
				fragment.UserVisibleHint = true;
			}
			_currentPrimaryItem = fragment;
		}

		public override void FinishUpdate(ViewGroup container)
		{
			if (_currentTransaction == null)
				return;
			_currentTransaction.CommitNowAllowingStateLoss();
			_currentTransaction = null;
		}

		public override bool IsViewFromObject(View view, Java.Lang.Object @object)
		{
			return ((Fragment)@object).View == view;
		}

		/// <summary>
		/// A page shown once, made from a fragment type and a view model (given, or loaded from its type and parameters).
		/// </summary>
		public class FragmentInfo
		{
			public FragmentInfo(string title, Type fragmentType, IMvxViewModel viewModel)
				: this(title, title, fragmentType, viewModel.GetType())
			{
				ViewModel = viewModel;
			}

			public FragmentInfo(string title, string tag, Type fragmentType, Type viewModelType, object parameterValuesObject = null)
			{
				Title = title;
				Tag = tag;
				FragmentType = fragmentType;
				ViewModelType = viewModelType;
				ParameterValuesObject = parameterValuesObject;
			}

			public string Title { get; set; }
			public string Tag { get; set; }
			public Type FragmentType { get; set; }
			public Type ViewModelType { get; set; }
			public IMvxViewModel ViewModel { get; set; }
			public object ParameterValuesObject { get; set; }
		}
	}

	public class MvxCachingFragmentStatePagerAdapter : MvxCachingFragmentPagerAdapter
	{
		public MvxCachingFragmentStatePagerAdapter(Context context, FragmentManager fragmentManager, IEnumerable<FragmentInfo> fragments)
			: base(fragmentManager)
		{
			Fragments = fragments.ToList();
		}

		protected MvxCachingFragmentStatePagerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public IList<FragmentInfo> Fragments { get; private set; }

		public override int Count
		{
			get { return Fragments.Count; }
		}

		public override Fragment GetItem(int position, Fragment.SavedState fragmentSavedState = null)
		{
			var info = Fragments[position];
			// The context given to the constructor is ignored here, and so is fragmentSavedState;
			// the fragment is built with Activator.CreateInstance, whereas the MvvmCross adapter
			// keeps the context and makes it with Fragment.Instantiate from the fragment's Java
			// class name.
			var fragment = (Fragment)Activator.CreateInstance(info.FragmentType);
			var view = fragment as IMvxFragmentView;
			if (view != null)
			{
				var parameters = info.ParameterValuesObject == null ? null : new MvxBundle(info.ParameterValuesObject.ToSimplePropertyDictionary());
				view.ViewModel = info.ViewModel ?? Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(info.ViewModelType, parameters, null, null), null);
			}
			return fragment;
		}

		public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
		{
			return new Java.Lang.String(Fragments[position].Title);
		}

		protected override string GetTag(int position)
		{
			return Fragments[position].Tag;
		}
	}
}
