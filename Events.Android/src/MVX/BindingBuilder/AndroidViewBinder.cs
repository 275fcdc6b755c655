/*
 * Wraps an MvvmCross view binder so that, after normal binding, each TextView also gets the
 * typeface named by the CustomFont typeface attribute. The typeface manager resolves that name,
 * and a tag on the view marks it as done so later binds of the same view skip the font work.
 */
using System;

using Android.Widget;

using Events.Android.Services;

using MvvmCross.Binding.Droid.Binders;

namespace Events.Android.MVX.BindingBuilder
{
	sealed class AndroidViewBinder : IMvxAndroidViewBinder
	{
	    const int KeyBound = 127899671;
		/// <summary>
		/// One shared instance is used as the tag value, so the check compares against this exact
		/// object.
		/// </summary>
		private static readonly Java.Lang.Boolean _bound = new Java.Lang.Boolean(true);

		private readonly IMvxAndroidViewBinder _origin;
		private readonly IAndroidTypefaceManager _typefaceManager;

		public AndroidViewBinder(IMvxAndroidViewBinder origin, IAndroidTypefaceManager typefaceManager)
		{
			_origin = origin;
			_typefaceManager = typefaceManager;
		}

		public System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<object, MvvmCross.Binding.Bindings.IMvxUpdateableBinding>> CreatedBindings
		{
			get { return _origin.CreatedBindings; }
		}

		public void BindView(global::Android.Views.View view, global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs)
		{
			// Runs before the tag check, so regular bindings are applied even on repeat calls.
			_origin.BindView(view, context, attrs);

			var textView = view as TextView;
			if (textView != null)
			{
                // double binding - skip it
			    if (textView.GetTag(KeyBound) == _bound)
			        return;

				// The default style is passed as defStyleRes, so a typeface can come from that
				// style even when the XML omits the attribute.
				using (var styledAttrs = context.ObtainStyledAttributes(attrs, Resource.Styleable.CustomFont, 0, Resource.Style.CustomFontDefaultStyle))
				{
					var typefacePath = styledAttrs.GetString(Resource.Styleable.CustomFont_typeface);

					if (typefacePath != null)
					{
						var typeface = _typefaceManager.GetTypeface(typefacePath);
						if (typeface != null)
						{
						    // Keeps the current bold or italic style; a view with no typeface yet
						    // gets Normal.
						    textView.SetTypeface(typeface, textView.Typeface != null ? textView.Typeface.Style : global::Android.Graphics.TypefaceStyle.Normal);
						}
					}

					styledAttrs.Recycle();
				}
			    // Set even when no typeface was found, so such views are not looked at again.
			    textView.SetTag(KeyBound, _bound);
			}
		}
	}
}
