/*
 * Android view for one phone or email contact entry that inflates its content when bound, picks an
 * icon by contact kind, and greys out the icon and text while unchecked. DelayBind must run before
 * Checked is set, because the setter uses the views and the saved text color that DelayBind
 * assigns; the binding set applied there drives Checked from the item's Checked value.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using Android.Graphics;
using Android.OS;

namespace Events.Android.Controls
{
    public class GeneralContactInfoLayout : BaseContactInfoLayout
    {
        #region Local Variables

        private ImageView _infoIconImageView;
        private TextView _textView;
        /// <summary>
        /// Text color from the inflated layout, restored whenever the entry becomes checked.
        /// </summary>
        private Color _textOriginalColor;
        private bool _checked;

        /// <summary>
        /// Opaque mid grey, used for both the icon tint and the text while unchecked.
        /// </summary>
        private static readonly Color _uncheckedColor = Color.Argb(255, 153, 153, 153);

        #endregion

        #region Constructors

        public GeneralContactInfoLayout(Context context)
            : base(context)
        {

        }

        public GeneralContactInfoLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {

        }

        public GeneralContactInfoLayout(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {

        }

        #endregion
        #region Overriden Methods

        protected override void DelayBind()
        {
            AndroidBindingContext.BindingInflate(Resource.Layout.general_contact_info_layout, ContentInfo);

            _infoIconImageView = ContentInfo.FindViewById<ImageView>(Resource.Id.info_icon_image_view);
            _textView = ContentInfo.FindViewById<TextView>(Resource.Id.contact_text_view);

            // Read before any Checked change recolors the text, so it holds the layout's own
            // color.
            _textOriginalColor = new Color(_textView.CurrentTextColor);

            // Any other kind keeps whatever icon the layout defines.
            switch (DataContext.Kind)
            {
                case MyContactListItem.ContactKind.Phone:
                    _infoIconImageView.SetImageResource(Resource.Drawable.Phone_unchecked);
                    break;
                case MyContactListItem.ContactKind.Email:
                    _infoIconImageView.SetImageResource(Resource.Drawable.Mail_unchecked);
                    break;

            }

            var set = this.CreateBindingSet<GeneralContactInfoLayout, MyContactListItem>();
            set.Bind().For(v => v.Checked).To(m => m.Checked);
            set.Apply();
        }

        #endregion


        #region Properties

        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                if (_checked)
                {
                    // SrcIn tints only the icon's opaque pixels with the item's primary color;
                    // ParseColor throws if the hex string is malformed.
                    _infoIconImageView.SetColorFilter(Color.ParseColor(DataContext.PrimaryColorHex), PorterDuff.Mode.SrcIn);
                    _textView.SetTextColor(_textOriginalColor);
                }
                else
                {
                    _infoIconImageView.SetColorFilter(_uncheckedColor, PorterDuff.Mode.SrcIn);
                    _textView.SetTextColor(_uncheckedColor);
                }
            }
        }


        #endregion
    }

}
