// Stand-in for Mono.Android's Android.Views.ViewStub: an invisible placeholder that inflates its layout in
// its place when inflated or made visible.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	/// <summary>
	/// This type does not override measuring or drawing, so it keeps View's default size (96 pixels
	/// high with no layout parameters). Android's ViewStub always measures 0 by 0 and draws
	/// nothing.
	/// </summary>
	[Register ("android/view/ViewStub", DoNotGenerateAcw = true)]
	public sealed class ViewStub : View
	{
		const string AndroidNs = Android.Host.XmlAttributeSet.AndroidNamespace;
		WeakReference<View> inflated;

		public ViewStub (Context context) : this (context, (IAttributeSet) null) { }
		public ViewStub (Context context, int layoutResource) : this (context, (IAttributeSet) null) { LayoutResource = layoutResource; }
		public ViewStub (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public ViewStub (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
		{
			base.Visibility = ViewStates.Gone;
			if (attrs == null)
				return;
			LayoutResource = attrs.GetAttributeResourceValue (AndroidNs, "layout", 0);
			InflatedId = attrs.GetAttributeResourceValue (AndroidNs, "inflatedId", NoId);
		}
		ViewStub (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int LayoutResource { get; set; }
		public int InflatedId { get; set; } = NoId;
		public LayoutInflater LayoutInflater { get; set; }

		public override ViewStates Visibility {
			get => base.Visibility;
			set {
				if (inflated != null) {
					if (inflated.TryGetTarget (out var view))
						view.Visibility = value;
					else
						throw new Java.Lang.IllegalStateException ("setVisibility called on un-referenced view");
					return;
				}
				base.Visibility = value;
				if (value == ViewStates.Visible || value == ViewStates.Invisible)
					Inflate ();
			}
		}

		public View Inflate ()
		{
			if (!(Parent is ViewGroup parent))
				throw new Java.Lang.IllegalStateException ("ViewStub must have a non-null ViewGroup viewParent");
			if (LayoutResource == 0)
				throw new Java.Lang.IllegalArgumentException ("ViewStub must have a valid layoutResource");
			var view = (LayoutInflater ?? LayoutInflater.From (Context)).Inflate (LayoutResource, parent, false);
			if (InflatedId != NoId)
				view.Id = InflatedId;
			var index = parent.IndexOfChild (this);
			parent.RemoveViewInLayout (this);
			if (LayoutParameters != null)
				parent.AddView (view, index, LayoutParameters);
			else
				parent.AddView (view, index);
			inflated = new WeakReference<View> (view);
			return view;
		}
	}
}
