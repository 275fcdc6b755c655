// Stand-in for MvvmCross 4's Android view factory and view binder (MvvmCross.Binding.Droid.Binders): views in a
// binding layout are created by the binding factory and then bound from their MvxBind attribute.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BindingFlags = System.Reflection.BindingFlags;
using System.Runtime.ExceptionServices;
using Android.Content;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.Binders;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Droid.Binders.ViewTypeResolvers;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Binding.Droid.Binders
{
	public interface IMvxAndroidViewFactory
	{
		View CreateView(View parent, string name, Context context, IAttributeSet attrs);
	}

	public interface IMvxAndroidViewBinder
	{
		void BindView(View view, Context context, IAttributeSet attrs);
		IList<KeyValuePair<object, IMvxUpdateableBinding>> CreatedBindings { get; }
	}

	public interface IMvxAndroidViewBinderFactory
	{
		IMvxAndroidViewBinder Create(object source);
	}

	/// <summary>
	/// Creates the view class the resolver finds for the element name, through its (Context, IAttributeSet)
	/// constructor, else its (Context) one; null when no class is found.
	/// </summary>
	public class MvxAndroidViewFactory : IMvxAndroidViewFactory
	{
		public virtual View CreateView(View parent, string name, Context context, IAttributeSet attrs)
		{
			var type = Mvx.Resolve<IMvxViewTypeResolver>().Resolve(name);
			if (type == null)
				return null;
			const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
			try
			{
				var ctor = type.GetConstructor(flags, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
				if (ctor != null)
					return (View)ctor.Invoke(new object[] { context, attrs });
				ctor = type.GetConstructor(flags, null, new[] { typeof(Context) }, null);
				if (ctor != null)
					return (View)ctor.Invoke(new object[] { context });
			}
			catch (TargetInvocationException exception) when (exception.InnerException != null)
			{
				ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
			}
			throw new InflateException("Error inflating class " + name + ": no (Context, IAttributeSet) or (Context) constructor");
		}
	}

	/// <summary>
	/// Binds a view to the source from its MvxBind attribute, read through the MvxBinding styleable (or, while the
	/// app has not given its ids yet, by name).
	/// </summary>
	public class MvxAndroidViewBinder : IMvxAndroidViewBinder
	{
		private const string ResAutoNamespace = "http://schemas.android.com/apk/res-auto";
		private readonly object _source;
		private readonly List<KeyValuePair<object, IMvxUpdateableBinding>> _createdBindings = new List<KeyValuePair<object, IMvxUpdateableBinding>>();

		public MvxAndroidViewBinder(object source)
		{
			_source = source;
		}

		public IList<KeyValuePair<object, IMvxUpdateableBinding>> CreatedBindings
		{
			get { return _createdBindings; }
		}

		public virtual void BindView(View view, Context context, IAttributeSet attrs)
		{
			if (view == null || attrs == null)
				return;
			var bindingText = ReadBindingText(context, attrs);
			if (string.IsNullOrWhiteSpace(bindingText))
				return;
			try
			{
				foreach (var binding in Mvx.Resolve<IMvxBinder>().Bind(_source, view, bindingText))
					_createdBindings.Add(new KeyValuePair<object, IMvxUpdateableBinding>(view, binding));
			}
			catch (Exception exception)
			{
				MvxTrace.Error("Exception during the binding of {0} with '{1}': {2}", view.GetType().Name, bindingText, exception);
			}
		}

		protected static string ReadBindingText(Context context, IAttributeSet attrs)
		{
			var styleable = Resource.Styleable.MvxBinding;
			if (styleable == null)
				return attrs.GetAttributeValue(ResAutoNamespace, "MvxBind");
			using (var typedArray = context.ObtainStyledAttributes(attrs, styleable))
			{
				var text = typedArray.GetString(Resource.Styleable.MvxBinding_MvxBind);
				typedArray.Recycle();
				return text;
			}
		}
	}

	public class MvxAndroidViewBinderFactory : IMvxAndroidViewBinderFactory
	{
		public IMvxAndroidViewBinder Create(object source)
		{
			return new MvxAndroidViewBinder(source);
		}
	}

	/// <summary>
	/// The inflater factory of a binding inflate: creates each view (through the view factory, else as the
	/// inflater would) and binds it. Fragments, includes and merges are left to the inflater.
	/// </summary>
	public class MvxBindingLayoutInflaterFactory : Java.Lang.Object, LayoutInflater.IFactory2
	{
		private static readonly string[] PlainPrefixes = { "android.widget.", "android.webkit.", "android.app.", "android.view." };
		private readonly IMvxAndroidViewBinder _binder;

		public MvxBindingLayoutInflaterFactory(IMvxAndroidViewBinder binder)
		{
			_binder = binder;
		}

		public View OnCreateView(string name, Context context, IAttributeSet attrs)
		{
			return OnCreateView(null, name, context, attrs);
		}

		public View OnCreateView(View parent, string name, Context context, IAttributeSet attrs)
		{
			if (name == "fragment" || name == "include" || name == "merge" || name == "requestFocus" || name == "tag")
				return null;
			var view = Mvx.Resolve<IMvxAndroidViewFactory>().CreateView(parent, name, context, attrs);
			if (view == null)
			{
				var candidates = name.IndexOf('.') >= 0 ? new[] { name } : PlainPrefixes.Select(p => p + name).ToArray();
				view = candidates.Select(c => Android.Host.Inflation.CreateView(context, c, attrs)).FirstOrDefault(v => v != null);
			}
			if (view != null)
				_binder.BindView(view, context, attrs);
			return view;
		}
	}
}
