// Stand-in for Mono.Android's Android.Views.LayoutInflater: inflates the app's Resources/layout/*.axml
// (see Android.Host.Inflation for how elements become views).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	[Register ("android/view/LayoutInflater", DoNotGenerateAcw = true)]
	public abstract class LayoutInflater : Java.Lang.Object
	{
		IFactory factory;
		IFactory2 factory2;

		protected LayoutInflater (Context context) { Context = context; }
		protected LayoutInflater (LayoutInflater original, Context newContext)
		{
			Context = newContext;
			factory = original.factory;
			factory2 = original.factory2;
		}
		protected LayoutInflater (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual Context Context { get; }

		public static LayoutInflater From (Context context)
		{
			if (context == null)
				throw new ArgumentNullException (nameof (context));
			return context.GetSystemService (Context.LayoutInflaterService) as LayoutInflater
				?? throw new Java.Lang.IllegalStateException ("LayoutInflater not found.");
		}

		public abstract LayoutInflater CloneInContext (Context newContext);

		bool factorySet;

		/// <summary>Asked for each element before the inflater creates the view itself. A factory can be
		/// set once; on a clone it is asked before the one inherited from the original.</summary>
		public IFactory Factory {
			get => factory;
			set {
				if (factorySet)
					throw new Java.Lang.IllegalStateException ("A factory has already been set on this LayoutInflater");
				factorySet = true;
				factory = factory == null ? value : new FactoryMerger (value, null, factory, factory2);
			}
		}

		public IFactory2 Factory2 {
			get => factory2;
			set {
				if (factorySet)
					throw new Java.Lang.IllegalStateException ("A factory has already been set on this LayoutInflater");
				factorySet = true;
				if (factory == null)
					factory = factory2 = value;
				else
					factory = factory2 = new FactoryMerger (value, value, factory, factory2);
			}
		}

		sealed class FactoryMerger : Java.Lang.Object, IFactory2
		{
			readonly IFactory f1, f2;
			readonly IFactory2 f12, f22;
			public FactoryMerger (IFactory f1, IFactory2 f12, IFactory f2, IFactory2 f22) { this.f1 = f1; this.f12 = f12; this.f2 = f2; this.f22 = f22; }
			public View OnCreateView (string name, Context context, IAttributeSet attrs)
				=> f1.OnCreateView (name, context, attrs) ?? f2.OnCreateView (name, context, attrs);
			public View OnCreateView (View parent, string name, Context context, IAttributeSet attrs)
				=> (f12 != null ? f12.OnCreateView (parent, name, context, attrs) : f1.OnCreateView (name, context, attrs))
					?? (f22 != null ? f22.OnCreateView (parent, name, context, attrs) : f2.OnCreateView (name, context, attrs));
		}

		public virtual View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);

		public virtual View Inflate (int resource, ViewGroup root, bool attachToRoot)
			=> Android.Host.Inflation.Inflate (this, resource, root, attachToRoot);

		/// <summary>Creates a view from its class name (prefix + name), calling its (Context,
		/// IAttributeSet) constructor, else its (Context) one.</summary>
		public View CreateView (string name, string prefix, IAttributeSet attrs)
		{
			var view = Android.Host.Inflation.CreateView (Context, (prefix ?? string.Empty) + name, attrs);
			if (view == null)
				throw new InflateException ("Binary XML file: Error inflating class " + name);
			return view;
		}

		/// <summary>Creates a view for a name without a package; the phone inflater looks in
		/// android.widget, android.webkit and android.app before android.view.</summary>
		protected virtual View OnCreateView (string name, IAttributeSet attrs)
		{
			// In this stub the phone-style lookup sits in the base class, so every subclass gets
			// it; Android's base class tries only android.view., and PhoneLayoutInflater adds
			// these prefixes.
			foreach (var prefix in new [] { "android.widget.", "android.webkit.", "android.app." }) {
				var view = Android.Host.Inflation.CreateView (Context, prefix + name, attrs);
				if (view != null)
					return view;
			}
			return CreateView (name, "android.view.", attrs);
		}

		protected virtual View OnCreateView (View parent, string name, IAttributeSet attrs) => OnCreateView (name, attrs);

		internal View OnCreateViewInternal (View parent, string name, IAttributeSet attrs) => OnCreateView (parent, name, attrs);

		public interface IFactory : IJavaObject
		{
			View OnCreateView (string name, Context context, IAttributeSet attrs);
		}

		public interface IFactory2 : IFactory
		{
			View OnCreateView (View parent, string name, Context context, IAttributeSet attrs);
		}
	}

	/// <summary>The inflater a context hands out (Android's PhoneLayoutInflater).</summary>
	[Register ("com/android/internal/policy/PhoneLayoutInflater", DoNotGenerateAcw = true)]
	public class PhoneLayoutInflater : LayoutInflater
	{
		public PhoneLayoutInflater (Context context) : base (context) { }
		protected PhoneLayoutInflater (LayoutInflater original, Context newContext) : base (original, newContext) { }
		protected PhoneLayoutInflater (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public override LayoutInflater CloneInContext (Context newContext) => new PhoneLayoutInflater (this, newContext);
	}

	[Register ("android/view/InflateException", DoNotGenerateAcw = true)]
	public class InflateException : Java.Lang.RuntimeException
	{
		public InflateException () { }
		public InflateException (string message) : base (message) { }
		/// <summary>
		/// The inner exception is folded into the message and not kept as the cause, unlike
		/// Android, which passes it on as the cause.
		/// </summary>
		public InflateException (string message, Exception inner) : base (message + ": " + inner) { }
	}
}
