/*
 * Factory decorator that returns each binder made by the wrapped factory inside an
 * AndroidViewBinder. All of them share the one typeface manager, so every bound view goes through
 * the custom font step.
 */
using Events.Android.Services;

using MvvmCross.Binding.Droid.Binders;

namespace Events.Android.MVX.BindingBuilder
{
	sealed class AndroidViewBinderFactory : IMvxAndroidViewBinderFactory
	{
		private readonly IMvxAndroidViewBinderFactory _origin;
		private readonly IAndroidTypefaceManager _typefaceManager;

		public AndroidViewBinderFactory(IMvxAndroidViewBinderFactory origin, IAndroidTypefaceManager typefaceManager)
		{
			_origin = origin;
			_typefaceManager = typefaceManager;
		}

		public IMvxAndroidViewBinder Create(object source)
		{
			var origin = _origin.Create(source);
			return new AndroidViewBinder(origin, _typefaceManager);
		}
	}
}
