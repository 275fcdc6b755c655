// Stand-in for the support library's FragmentPagerAdapter and FragmentStatePagerAdapter (their fragment
// side): pages are fragments added to the manager in one transaction per pager update; the state adapter
// removes pages that leave, the plain one detaches them.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
	[Register ("android/support/v4/app/FragmentPagerAdapter", DoNotGenerateAcw = true)]
	public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
	{
		readonly FragmentManager manager;
		FragmentTransaction transaction;
		Fragment primary;

		protected FragmentPagerAdapter (FragmentManager fm) { manager = fm; }
		protected FragmentPagerAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract Fragment GetItem (int position);
		public virtual long GetItemId (int position) => position;

		static string Name (int viewId, long id) => "android:switcher:" + viewId + ":" + id;

		public override void StartUpdate (ViewGroup container)
		{
			if (container.Id == Android.Views.View.NoId)
				throw new Java.Lang.IllegalStateException ("ViewPager with adapter " + this + " requires a view id");
		}

		public override Java.Lang.Object InstantiateItem (ViewGroup container, int position)
		{
			transaction = transaction ?? manager.BeginTransaction ();
			var id = GetItemId (position);
			var f = manager.FindFragmentByTag (Name (container.Id, id));
			if (f != null)
				transaction.Attach (f);
			else {
				f = GetItem (position);
				transaction.Add (container.Id, f, Name (container.Id, id));
			}
			if (f != primary) {
				f.SetMenuVisibility (false);
				f.UserVisibleHint = false;
			}
			return f;
		}

		public override void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object)
		{
			transaction = transaction ?? manager.BeginTransaction ();
			transaction.Detach ((Fragment) @object);
		}

		public override void SetPrimaryItem (ViewGroup container, int position, Java.Lang.Object @object)
		{
			var f = @object as Fragment;
			if (f == primary)
				return;
			if (primary != null) {
				primary.SetMenuVisibility (false);
				primary.UserVisibleHint = false;
			}
			if (f != null) {
				f.SetMenuVisibility (true);
				f.UserVisibleHint = true;
			}
			primary = f;
		}

		public override void FinishUpdate (ViewGroup container)
		{
			if (transaction == null)
				return;
			transaction.CommitNowAllowingStateLoss ();
			transaction = null;
		}

		public override bool IsViewFromObject (Android.Views.View view, Java.Lang.Object @object) => ((Fragment) @object).View == view;
	}

	[Register ("android/support/v4/app/FragmentStatePagerAdapter", DoNotGenerateAcw = true)]
	public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
	{
		readonly FragmentManager manager;
		readonly List<Fragment> fragments = new List<Fragment> ();
		FragmentTransaction transaction;
		Fragment primary;

		protected FragmentStatePagerAdapter (FragmentManager fm) { manager = fm; }
		protected FragmentStatePagerAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract Fragment GetItem (int position);

		public override void StartUpdate (ViewGroup container)
		{
			if (container.Id == Android.Views.View.NoId)
				throw new Java.Lang.IllegalStateException ("ViewPager with adapter " + this + " requires a view id");
		}

		public override Java.Lang.Object InstantiateItem (ViewGroup container, int position)
		{
			if (position < fragments.Count && fragments [position] != null)
				return fragments [position];
			transaction = transaction ?? manager.BeginTransaction ();
			var f = GetItem (position);
			while (fragments.Count <= position)
				fragments.Add (null);
			f.SetMenuVisibility (false);
			f.UserVisibleHint = false;
			fragments [position] = f;
			transaction.Add (container.Id, f);
			return f;
		}

		/// <summary>
		/// The library saves the removed fragment's instance state here through the FragmentManager
		/// and gives it to the fragment re-created for that position; this stub keeps nothing, so a
		/// page that leaves and returns starts fresh.
		/// </summary>
		public override void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object)
		{
			transaction = transaction ?? manager.BeginTransaction ();
			if (position < fragments.Count)
				fragments [position] = null;
			transaction.Remove ((Fragment) @object);
		}

		public override void SetPrimaryItem (ViewGroup container, int position, Java.Lang.Object @object)
		{
			var f = @object as Fragment;
			if (f == primary)
				return;
			if (primary != null) {
				primary.SetMenuVisibility (false);
				primary.UserVisibleHint = false;
			}
			if (f != null) {
				f.SetMenuVisibility (true);
				f.UserVisibleHint = true;
			}
			primary = f;
		}

		public override void FinishUpdate (ViewGroup container)
		{
			if (transaction == null)
				return;
			transaction.CommitNowAllowingStateLoss ();
			transaction = null;
		}

		public override bool IsViewFromObject (Android.Views.View view, Java.Lang.Object @object) => ((Fragment) @object).View == view;

		/// <summary>
		/// Always null here, and RestoreState ignores its argument; the library returns a Bundle of
		/// the saved page states and live fragments when it has any, and restores them.
		/// </summary>
		public override IParcelable SaveState () => null;
		public override void RestoreState (IParcelable state, Java.Lang.ClassLoader loader) { }
	}
}
