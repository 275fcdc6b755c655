/*
 * A frame layout that owns its own MvvmCross binding context, inflates a shared contact-info
 * layout once, and leaves the actual bindings to subclasses through DelayBind. The data context
 * reaches the binding context only while the view is attached to a window. Otherwise it is cached
 * and the live context is cleared. Detaching saves the current item and nulls the binding, and
 * attaching again restores it, so bindings act only while the view is on screen. Every DataContext
 * assignment ends with ContextChanged for subclasses.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Runtime;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Attributes;

namespace Events.Android.Controls
{
	public abstract class BaseContactInfoLayout : FrameLayout, IMvxBindingContextOwner
	{
		LinearLayout _contentRoot;
		LinearLayout _contentInfo;
		ImageView _contentSelectedImage;

		bool _isAttachedToWindow;
		MyContactListItem _cachedDataContext;
		IMvxAndroidBindingContext _bindingContext;

		public BaseContactInfoLayout (Context context) : base (context)
		{
			Initialize ();
		}

		public BaseContactInfoLayout (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

		public BaseContactInfoLayout (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}

		protected LinearLayout ContentRoot
		{
			get { return _contentRoot; }
		}

		protected LinearLayout ContentInfo
		{
			get { return _contentInfo; }
		}


		#region Initialization
		void Initialize()
		{
			// The Context is cast to the inflater holder, so this control must be created with a
			// context that implements it, or the cast throws.
			_bindingContext = new MvxAndroidBindingContext(Context, (IMvxLayoutInflaterHolder)Context, null);
			// The null check keeps inflation to one run if the delayed action fires again.
			// Subclass DelayBind runs only after the child views are found, so it can use
			// ContentRoot and ContentInfo.
			this.DelayBind(() => {
				if (null == ContentRoot) 
				{
					AndroidBindingContext.BindingInflate (Resource.Layout.ContactInfoLayout, this);
					_contentRoot = (LinearLayout)FindViewById (Resource.Id.content_root);
					_contentInfo = (LinearLayout)FindViewById (Resource.Id.content_info);
					_contentSelectedImage = (ImageView)FindViewById (Resource.Id.content_selected_image);
					DelayBind ();
				}
			});
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			_isAttachedToWindow = true;
			// Restores the item saved on detach or assigned while detached. The null check keeps
			// any context already present.
			if (null != _cachedDataContext && DataContext == null) 
			{
				DataContext = _cachedDataContext;
			}
		}

		protected override void OnDetachedFromWindow()
		{
			// The item is cached before DataContext is nulled, while _isAttachedToWindow is still
			// true. This makes the setter clear the live context instead of overwriting the saved
			// item with null.
			_cachedDataContext = DataContext;
			DataContext = null;
			base.OnDetachedFromWindow();
			_isAttachedToWindow = false;
		}
		#endregion

		protected IMvxAndroidBindingContext AndroidBindingContext
		{
			get { return _bindingContext; }
		}

		#region IMvxBindingContextOwner implementtation
		public IMvxBindingContext BindingContext
		{
			get
			{
				return _bindingContext;
			}
			set
			{
				throw new NotImplementedException("BindingContext is readonly");
			}
		}
		#endregion

		/// <summary>
		/// Bind only when the view is attached to a window.
		/// This is necessary due to Android inflation & binding mechanism.
		/// </summary>
		protected abstract void DelayBind();
		protected virtual void ContextChanged(MyContactListItem dataContext) { }

		[MvxSetToNullAfterBinding]
		public MyContactListItem DataContext
		{
			get
			{
				return (MyContactListItem)_bindingContext.DataContext;
			}
			set
			{
				if (_isAttachedToWindow) 
				{
					_bindingContext.DataContext = value;
				} 
				else 
				{
					// While detached, the live binding context is kept empty so nothing updates an
					// off-screen view, and the value waits here until OnAttachedToWindow.
					_cachedDataContext = value;
					if (_bindingContext.DataContext != null)
						_bindingContext.DataContext = null;
				}

				// Passes the getter's value, so while detached subclasses receive null, not the
				// value just assigned.
				ContextChanged (DataContext);
			}
		}
	}
}
