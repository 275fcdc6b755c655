/*
 * Wraps another MvvmCross Android view factory and restyles what it produces. CreateView lets the
 * wrapped factory build the view first, then passes the result through ApplyCustomStyles. For any
 * TextView, including derived widgets such as buttons, the CustomFont attribute names a typeface,
 * which is looked up through the typeface manager and applied. Any other view, and null, is
 * returned unchanged.
 */
namespace Events.Android.MVX
{
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Util;
    using global::Android.Views;
    using global::Android.Widget;

    using Cirrious.MvvmCross.Binding.Droid.Binders;
    using Events.Android.Services;

    // ReSharper disable once ClassNeverInstantiated.Global
    internal sealed class MvxStyledViewFactory : IMvxAndroidViewFactory
    {
        /// <summary>
        /// The factory that actually inflates views; this class only decorates its results.
        /// </summary>
        private readonly IMvxAndroidViewFactory _origin;
        private readonly IAndroidTypefaceManager _typefaceManager;

        public MvxStyledViewFactory(IMvxAndroidViewFactory origin, IAndroidTypefaceManager typefaceManager)
        {
            _origin = origin;
            _typefaceManager = typefaceManager;
        }

        public View CreateView(View parent, string name, Context context, IAttributeSet attrs)
        {
            return ApplyCustomStyles(_origin.CreateView(parent, name, context, attrs), context, attrs);
        }

        /// <summary>
        /// The type pattern only matches non-null TextView instances, so a null from the wrapped
        /// factory falls through and is returned as null.
        /// </summary>
        private View ApplyCustomStyles(View view, Context context, IAttributeSet attrs)
        {
            switch (view)
            {
                case TextView textView:
                    // App_Font_Regular acts as the default style, so a TextView with no font
                    // attribute of its own still gets the font that this style supplies.
                    using (var styles = context.ObtainStyledAttributes(attrs, Resource.Styleable.CustomFont, 0, Resource.Style.App_Font_Regular))
                    {
                        // Index 0 is the first attribute of the CustomFont styleable; null means
                        // neither the view nor the default style set it.
                        var fontName = styles.GetString(0);

                        if (fontName != null)
                        {
                            var tf = _typefaceManager.GetTypeface(fontName);

                            if (tf != null)
                            {
                                // The existing typeface style is kept, so a bold TextView stays
                                // bold in the new font; Normal is used only when the view has no
                                // typeface.
                                textView.SetTypeface(tf,
                                                     textView.Typeface != null
                                                         ? textView.Typeface.Style
                                                         : TypefaceStyle.Normal);
                            }
                        }

                        // The typed array is recycled before the using block disposes it,
                        // returning it to the platform pool.
                        styles.Recycle();
                    }

                    break;
            }

            return view;
        }

        private void breakPoint()
        {
        }
    }
}
