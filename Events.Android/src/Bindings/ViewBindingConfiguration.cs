/*
 * Registers the app's custom binding names with MvvmCross. Each call maps a name used in layout
 * bindings, for one view type, to a factory that builds the target binding for a single view
 * instance. Configure must run on the registry before any layout using these names is bound, or
 * those names get no custom target.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using Events.Android.Controls;

using MvvmCross.Binding.Bindings.Target.Construction;

namespace Events.Android.Bindings
{
	internal sealed class ViewBindingConfiguration
	{
		private readonly IMvxTargetBindingFactoryRegistry _registry;

		public ViewBindingConfiguration (IMvxTargetBindingFactoryRegistry registry)
		{
			_registry = registry;
		}

		public void Configure ()
		{
			_registry.RegisterCustomBindingFactory<TextView> ("StyledHtml", v => new StyledHtmlTextBinding(v));
			_registry.RegisterCustomBindingFactory<TextView> ("Html", v => new HtmlTextBinding(v));
			_registry.RegisterCustomBindingFactory<TextView> ("TextColorStates", v => new TextColorStateListBinding (v));
			_registry.RegisterCustomBindingFactory<View>("Background", v => new ViewBackgroundBinding(v));
			_registry.RegisterCustomBindingFactory<View>("AnimatedVisibility", v => new ViewVisibilityWithAnimation(v));
			_registry.RegisterCustomBindingFactory<View>("BackgroundName", v => new BackgroundNameBinding(v));
			// MaxWidth and MaxHeight share one binding class and differ only in the Size argument
			// passed to its constructor.
			_registry.RegisterCustomBindingFactory<ImageView> ("MaxWidth", v => new ImageViewMaxSizeBinding (v, ImageViewMaxSizeBinding.Size.Width));
			_registry.RegisterCustomBindingFactory<ImageView> ("MaxHeight", v => new ImageViewMaxSizeBinding (v, ImageViewMaxSizeBinding.Size.Height));
			_registry.RegisterCustomBindingFactory<CardView> ("CardBackgroundColor", v => new CardBackgroundColorBinding (v));
			// ItemClick is registered for MvxAdaptedLinearLayout, whose command property
			// LinearLayoutItemClickBinding sets.
			_registry.RegisterCustomBindingFactory<MvxAdaptedLinearLayout> ("ItemClick", v => new LinearLayoutItemClickBinding (v));
			_registry.RegisterCustomBindingFactory<ProgressBar> ("LoaderColor", v => new ProgressLoaderColorBinding (v));
			_registry.RegisterCustomBindingFactory<TextView> ("Spannable", v => new SpannableTextBinding (v));
		}
	}
}
