/*
 * Adapts one contact list row so that a long name gets the room of two rows. The row is built from
 * an item template, and the name and position text views are looked up once at construction.
 * Measuring happens in two passes when the name wraps, and the cached views are released before
 * the base view is disposed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;

namespace Events.Android.Controls
{
	/// <summary>
	/// Both constructors call Initialize, so the two text view fields are set whichever way Android
	/// or MvvmCross creates the row.
	/// </summary>
	public class ContactListItemView : MvxListItemView
	{
		protected TextView _fullNameTextView;
		protected TextView _positionTextView;

		public ContactListItemView(Context context, IMvxLayoutInflaterHolder layoutInflater, object dataContext, int templateId)
		: base(context, layoutInflater, dataContext, templateId)
		{
			Initialize();
		}

		protected ContactListItemView(IntPtr javaReference, JniHandleOwnership transfer)
		: base(javaReference, transfer)
		{
			Initialize();
		}

		private void Initialize()
		{
			// The lookups only succeed after the base constructor has inflated the template, and
			// OnMeasure relies on both fields being non-null.
			_fullNameTextView = FindViewById<TextView>(Resource.Id.fullNameTextView);
			_positionTextView = FindViewById<TextView>(Resource.Id.positionTextView);
		}

		/// <summary>
		/// LineCount is only meaningful after a measure pass, so the first pass lays the name out.
		/// If it wraps, for example to 2 lines, the position view is set to Gone and the row is
		/// measured again so the height no longer includes that row.
		/// </summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

			if (_fullNameTextView.LineCount > 1)
			{
				_positionTextView.Visibility = ViewStates.Gone;
				base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			}
		}

		/// <summary>
		/// Each cached view is disposed and nulled before base.Dispose runs, and the null checks
		/// let Dispose run more than once.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (_fullNameTextView != null)
			{
				_fullNameTextView.Dispose();
				_fullNameTextView = null;
			}

			if (_positionTextView != null)
			{
				_positionTextView.Dispose();
				_positionTextView = null;
			}

			base.Dispose(disposing);
		}
	}
}
