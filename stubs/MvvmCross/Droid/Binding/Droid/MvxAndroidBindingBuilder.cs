// Stand-in for MvvmCross 4's Android binding builder (MvvmCross.Binding.Droid): the core binding services plus the
// Android view factory, view binder, view type resolver and the built-in view bindings.
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.Binders;
using MvvmCross.Binding.Droid.Binders.ViewTypeResolvers;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;

namespace MvvmCross.Binding.Droid
{
	public class MvxAndroidBindingBuilder : MvxBindingBuilder
	{
		public override void DoRegistration()
		{
			base.DoRegistration();
			Mvx.RegisterSingleton<IMvxAndroidViewFactory>(CreateAndroidViewFactory());
			Mvx.RegisterSingleton<IMvxAndroidViewBinderFactory>(CreateAndroidViewBinderFactory());
			// The resolver is registered with no view namespaces or abbreviations, whereas the
			// MvvmCross builder fills in defaults such as Android.Views, Android.Widget and
			// Android.Webkit; here a name without a dot finds no type until the app adds
			// namespaces.
			Mvx.RegisterSingleton<IMvxViewTypeResolver>(CreateViewTypeResolver());
		}

		protected virtual IMvxAndroidViewFactory CreateAndroidViewFactory()
		{
			return new MvxAndroidViewFactory();
		}

		protected virtual IMvxAndroidViewBinderFactory CreateAndroidViewBinderFactory()
		{
			return new MvxAndroidViewBinderFactory();
		}

		protected virtual MvxViewTypeResolver CreateViewTypeResolver()
		{
			return new MvxViewTypeResolver();
		}

		/// <summary>
		/// This stub registers fewer factories than MvvmCross, which also adds ones such as a
		/// TextView's Hint and a SeekBar's Progress. A name with no factory here falls back to the
		/// registry's property or event lookup.
		/// </summary>
		protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
		{
			base.FillTargetFactories(registry);
			registry.RegisterCustomBindingFactory<TextView>("Text", view => new MvxTextViewTextTargetBinding(view));
			registry.RegisterCustomBindingFactory<TextView>("TextFormatted", view => new MvxTextViewTextFormattedTargetBinding(view));
			registry.RegisterCustomBindingFactory<TextView>("TextColor", view => new MvxColorTargetBinding(view, (v, c) => ((TextView)v).SetTextColor(c)));
			registry.RegisterCustomBindingFactory<View>("Visibility", view => new MvxViewVisibilityTargetBinding(view, MvxVisibilityBindingKind.Visibility));
			registry.RegisterCustomBindingFactory<View>("Visible", view => new MvxViewVisibilityTargetBinding(view, MvxVisibilityBindingKind.Visible));
			registry.RegisterCustomBindingFactory<View>("Hidden", view => new MvxViewVisibilityTargetBinding(view, MvxVisibilityBindingKind.Hidden));
			registry.RegisterCustomBindingFactory<View>("Click", view => new MvxViewClickBinding(view));
			registry.RegisterCustomBindingFactory<View>("LongClick", view => new MvxViewClickBinding(view, true));
			registry.RegisterCustomBindingFactory<View>("BackgroundColor", view => new MvxColorTargetBinding(view, (v, c) => v.SetBackgroundColor(c)));
			registry.RegisterCustomBindingFactory<CompoundButton>("Checked", view => new MvxCompoundButtonCheckedTargetBinding(view));
			registry.RegisterCustomBindingFactory<ImageView>("Bitmap", view => new MvxImageViewBitmapTargetBinding(view));
		}

		protected override void FillBindingNames(IMvxBindingNameRegistry registry)
		{
			base.FillBindingNames(registry);
			registry.AddOrOverwrite(typeof(View), "Visibility");
			registry.AddOrOverwrite(typeof(TextView), "Text");
			registry.AddOrOverwrite(typeof(Button), "Click");
			registry.AddOrOverwrite(typeof(CompoundButton), "Checked");
			registry.AddOrOverwrite(typeof(ProgressBar), "Progress");
			registry.AddOrOverwrite(typeof(MvxListView), "ItemsSource");
			registry.AddOrOverwrite(typeof(MvxLinearLayout), "ItemsSource");
			registry.AddOrOverwrite(typeof(MvxImageView), "ImageUrl");
		}
	}
}
