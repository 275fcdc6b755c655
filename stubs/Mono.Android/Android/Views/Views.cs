// Stand-in for Mono.Android's Android.Views: views that keep their state.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object
	{
		public View (Context context) { Context = context; }
		protected View (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Context Context { get; private set; }
		public int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public ViewGroup Parent { get; internal set; }

		public event EventHandler Click;
		public void PerformClick () => Click?.Invoke (this, EventArgs.Empty);

		public interface IOnClickListener : IJavaObject
		{
			void OnClick (View v);
		}
	}

	[Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract class ViewGroup : View
	{
		readonly List<View> children = new List<View> ();
		protected ViewGroup (Context context) : base (context) { }
		protected ViewGroup (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public int ChildCount => children.Count;
		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;
		public virtual void AddView (View child)
		{
			children.Add (child);
			child.Parent = this;
		}
		public virtual void RemoveView (View child)
		{
			children.Remove (child);
			child.Parent = null;
		}
		public virtual void RemoveAllViews () => children.Clear ();
	}

	public interface IMenu : IJavaObject { }

	public interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
	}

	[Register ("android/view/MenuInflater", DoNotGenerateAcw = true)]
	public class MenuInflater : Java.Lang.Object
	{
		public MenuInflater (Context context) { }
		protected MenuInflater (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public virtual void Inflate (int menuRes, IMenu menu) { }
	}
}
