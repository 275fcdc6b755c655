/*
 * A TextView that draws an icon as a single glyph of a custom typeface. IconId sets the displayed
 * character, and Font picks a typeface by name through IAndroidTypefaceManager. Pressed swaps to
 * the same name with a "-pressed" suffix. Every constructor sets the "menu" font, so a view
 * inflated from layout already has an icon typeface.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

using Events.Android.Services;

using MvvmCross.Platform;

namespace Events.Android.Controls
{
    [Register("events.android.controls.EVIcon")]
    internal sealed class EVIcon : TextView
    {
        private static class FontsNames
        {
            public const string Menu = "menu";
            public const string Schedule = "schedule";
        }

        /// <summary>
        /// Resolved in the field initializer, which C# runs before the base constructor, so the
        /// manager is ready when Init calls SetFont.
        /// </summary>
        private readonly IAndroidTypefaceManager _typefaceManager = Mvx.Resolve<IAndroidTypefaceManager>();

        public EVIcon(Context context) 
            : base(context)
        {
            Init();
        }
        
        public EVIcon(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init();
        }

        public EVIcon(Context context, IAttributeSet attrs, int defStyleAttr) 
            : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        public EVIcon(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) 
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Init();
        }

        private void Init()
        {
            Font = FontsNames.Menu;
        }

        private char _icoinId;

        public char IconId
        {
            get
            {
                return _icoinId;
            }
            set
            {
                // The backing field starts as '\0', so assigning '\0' first leaves the text
                // untouched.
                if(_icoinId != value)
                {
                    _icoinId = value;
                    SetText(new char[] { _icoinId }, 0, 1);
                }
            }
        }

        private bool _pressed;

        public bool Pressed
        {
            get
            {
                return _pressed;
            }
            set
            {
                if(_pressed != value)
                {
                    _pressed = value;
                    // Concatenating null adds nothing, so releasing the press goes from, e.g.,
                    // "menu-pressed" back to "menu".
                    SetFont(Font + (_pressed ? "-pressed" : null));
                }
            }
        }

        private string _font;

        public string Font
        {
            get
            {
                return _font;
            }
            set
            {
                if(_font != value)
                {
                    _font = value;
                    // The name is applied as given, without the "-pressed" suffix, even when
                    // Pressed is true.
                    SetFont(_font);
                }
            }
        }

        private void SetFont(string name)
        {
            Typeface font = _typefaceManager.GetTypeface(name);
            SetTypeface(font, TypefaceStyle.Normal);
        }
    }
}
