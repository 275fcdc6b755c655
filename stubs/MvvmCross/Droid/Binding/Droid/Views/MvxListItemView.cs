// Stand-in for MvvmCross 4's bound item views (MvvmCross.Binding.Droid.Views): a frame holding a template
// inflated in its own binding context, whose data context is the item (or what the owner sets).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace MvvmCross.Binding.Droid.Views
{
	public interface IMvxListItemView
	{
		int TemplateId { get; }
		View Content { get; }
		object DataContext { get; set; }
	}

	/// <summary>
	/// A frame with its own binding context; DataContext is the context's.
	/// </summary>
	public abstract class MvxBaseListItemView : FrameLayout, IMvxBindingContextOwner, MvvmCross.Platform.Core.IMvxDataConsumer
	{
		private IMvxAndroidBindingContext _bindingContext;

		protected MvxBaseListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext)
			: base(context)
		{
			_bindingContext = new MvxAndroidBindingContext(context, layoutInflaterHolder, dataContext);
		}

		protected MvxBaseListItemView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		protected IMvxAndroidBindingContext AndroidBindingContext
		{
			get { return _bindingContext; }
		}

		public IMvxBindingContext BindingContext
		{
			get { return _bindingContext; }
			set { throw new NotSupportedException("BindingContext is readonly in the list item"); }
		}

		public object DataContext
		{
			get { return _bindingContext?.DataContext; }
			set
			{
				if (_bindingContext != null)
					_bindingContext.DataContext = value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _bindingContext != null)
				this.ClearAllBindings();
			base.Dispose(disposing);
		}
	}

	public class MvxListItemView : MvxBaseListItemView, IMvxListItemView
	{
		private readonly int _templateId;

		public MvxListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, int templateId)
			: base(context, layoutInflaterHolder, dataContext)
		{
			_templateId = templateId;
			AndroidBindingContext.BindingInflate(templateId, this);
			Content = ChildCount > 0 ? GetChildAt(0) : null;
		}

		protected MvxListItemView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public int TemplateId
		{
			get { return _templateId; }
		}

		public View Content { get; set; }
	}

	/// <summary>
	/// A frame that inflates one layout in its own binding context (Inflate) and is bound to DataContext.
	/// </summary>
	public abstract class MvxInflatableView<T> : MvxBaseListItemView
		where T : MvxInflatableView<T>
	{
		protected MvxInflatableView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext)
			: base(context, layoutInflaterHolder, dataContext)
		{
		}

		protected MvxInflatableView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public View Content { get; private set; }

		public T Inflate(int resourceId)
		{
			Content = AndroidBindingContext.BindingInflate(resourceId, this, false);
			AddView(Content);
			return (T)this;
		}
	}

	/// <summary>
	/// Reads the item template ids that list-like views take from their layout attributes.
	/// </summary>
	public static class MvxAttributeHelpers
	{
		private const string ResAutoNamespace = "http://schemas.android.com/apk/res-auto";

		public static int ReadListItemTemplateId(Context context, IAttributeSet attrs)
		{
			return ReadTemplateId(context, attrs, Resource.Styleable.MvxListView, Resource.Styleable.MvxListView_MvxItemTemplate, "MvxItemTemplate");
		}

		public static int ReadDropDownListItemTemplateId(Context context, IAttributeSet attrs)
		{
			return ReadTemplateId(context, attrs, Resource.Styleable.MvxListView, Resource.Styleable.MvxListView_MvxDropDownItemTemplate, "MvxDropDownItemTemplate");
		}

		/// <summary>
		/// The resource id of the attribute, through the styleable when the app has given its ids, else by name.
		/// </summary>
		public static int ReadTemplateId(Context context, IAttributeSet attrs, int[] styleable, int index, string attributeName)
		{
			if (attrs == null)
				return 0;
			if (styleable == null)
				return attrs.GetAttributeResourceValue(ResAutoNamespace, attributeName, 0);
			using (var typedArray = context.ObtainStyledAttributes(attrs, styleable))
			{
				var id = typedArray.GetResourceId(index, 0);
				typedArray.Recycle();
				return id;
			}
		}
	}
}
