// Stand-in for the ViewPagerIndicator library's R class: the ids the app's Resource.UpdateIdValues() copies in.

namespace DK.Ostebaronen.Droid.ViewPagerIndicator
{
    public partial class Resource
    {
        public partial class Attribute
        {
            /// <summary>
            /// Every field in this stub starts at its default (0 for each int, null for each int[])
            /// and holds a real id only once the app's Resource.UpdateIdValues has copied one in; a
            /// generated library Resource class gives its fields ids from the start, so reading one
            /// here before that copy gives 0.
            /// </summary>
            public static int centered;
            public static int clipPadding;
            public static int fadeDelay;
            public static int fadeLength;
            public static int fades;
            public static int fillColor;
            public static int footerColor;
            public static int footerIndicatorHeight;
            public static int footerIndicatorStyle;
            public static int footerIndicatorUnderlinePadding;
            public static int footerLineHeight;
            public static int footerPadding;
            public static int gapWidth;
            public static int linePosition;
            public static int lineWidth;
            public static int pageColor;
            public static int radius;
            public static int selectedBold;
            public static int selectedColor;
            public static int snap;
            public static int strokeColor;
            public static int strokeWidth;
            public static int titlePadding;
            public static int topPadding;
            public static int unselectedColor;
            public static int vpiCirclePageIndicatorStyle;
            public static int vpiIconPageIndicatorStyle;
            public static int vpiLinePageIndicatorStyle;
            public static int vpiTabPageIndicatorStyle;
            public static int vpiTitlePageIndicatorStyle;
            public static int vpiUnderlinePageIndicatorStyle;
        }

        public partial class Boolean
        {
            public static int default_circle_indicator_centered;
            public static int default_circle_indicator_snap;
            public static int default_line_indicator_centered;
            public static int default_title_indicator_selected_bold;
            public static int default_underline_indicator_fades;
        }

        public partial class Color
        {
            public static int default_circle_indicator_fill_color;
            public static int default_circle_indicator_page_color;
            public static int default_circle_indicator_stroke_color;
            public static int default_line_indicator_selected_color;
            public static int default_line_indicator_unselected_color;
            public static int default_title_indicator_footer_color;
            public static int default_title_indicator_selected_color;
            public static int default_title_indicator_text_color;
            public static int default_underline_indicator_selected_color;
            public static int vpi__background_holo_dark;
            public static int vpi__background_holo_light;
            public static int vpi__bright_foreground_disabled_holo_dark;
            public static int vpi__bright_foreground_disabled_holo_light;
            public static int vpi__bright_foreground_holo_dark;
            public static int vpi__bright_foreground_holo_light;
            public static int vpi__bright_foreground_inverse_holo_dark;
            public static int vpi__bright_foreground_inverse_holo_light;
            public static int vpi__dark_theme;
            public static int vpi__light_theme;
        }

        public partial class Dimension
        {
            public static int default_circle_indicator_radius;
            public static int default_circle_indicator_stroke_width;
            public static int default_line_indicator_gap_width;
            public static int default_line_indicator_line_width;
            public static int default_line_indicator_stroke_width;
            public static int default_title_indicator_clip_padding;
            public static int default_title_indicator_footer_indicator_height;
            public static int default_title_indicator_footer_indicator_underline_padding;
            public static int default_title_indicator_footer_line_height;
            public static int default_title_indicator_footer_padding;
            public static int default_title_indicator_text_size;
            public static int default_title_indicator_title_padding;
            public static int default_title_indicator_top_padding;
        }

        public partial class Drawable
        {
            public static int vpi__tab_indicator;
            public static int vpi__tab_selected_focused_holo;
            public static int vpi__tab_selected_holo;
            public static int vpi__tab_selected_pressed_holo;
            public static int vpi__tab_unselected_focused_holo;
            public static int vpi__tab_unselected_holo;
            public static int vpi__tab_unselected_pressed_holo;
        }

        public partial class Id
        {
            public static int bottom;
            public static int none;
            public static int top;
            public static int triangle;
            public static int underline;
        }

        public partial class Integer
        {
            public static int default_circle_indicator_orientation;
            public static int default_title_indicator_footer_indicator_style;
            public static int default_title_indicator_line_position;
            public static int default_underline_indicator_fade_delay;
            public static int default_underline_indicator_fade_length;
        }

        public partial class Style
        {
            public static int TextAppearance_TabPageIndicator;
            public static int Theme_PageIndicatorDefaults;
            public static int Widget;
            public static int Widget_IconPageIndicator;
            public static int Widget_TabPageIndicator;
        }

        public partial class Styleable
        {
            /// <summary>
            /// This array and the other Styleable arrays stay null in this stub until they are
            /// copied in, unlike the library's arrays of attribute ids, so an attribute lookup that
            /// uses one earlier gets null rather than the attribute ids.
            /// </summary>
            public static int[] CirclePageIndicator;
            public static int CirclePageIndicator_android_background;
            public static int CirclePageIndicator_android_orientation;
            public static int CirclePageIndicator_centered;
            public static int CirclePageIndicator_fillColor;
            public static int CirclePageIndicator_pageColor;
            public static int CirclePageIndicator_radius;
            public static int CirclePageIndicator_snap;
            public static int CirclePageIndicator_strokeColor;
            public static int CirclePageIndicator_strokeWidth;
            public static int[] LinePageIndicator;
            public static int LinePageIndicator_android_background;
            public static int LinePageIndicator_centered;
            public static int LinePageIndicator_gapWidth;
            public static int LinePageIndicator_lineWidth;
            public static int LinePageIndicator_selectedColor;
            public static int LinePageIndicator_strokeWidth;
            public static int LinePageIndicator_unselectedColor;
            public static int[] TitlePageIndicator;
            public static int TitlePageIndicator_android_background;
            public static int TitlePageIndicator_android_textColor;
            public static int TitlePageIndicator_android_textSize;
            public static int TitlePageIndicator_clipPadding;
            public static int TitlePageIndicator_footerColor;
            public static int TitlePageIndicator_footerIndicatorHeight;
            public static int TitlePageIndicator_footerIndicatorStyle;
            public static int TitlePageIndicator_footerIndicatorUnderlinePadding;
            public static int TitlePageIndicator_footerLineHeight;
            public static int TitlePageIndicator_footerPadding;
            public static int TitlePageIndicator_linePosition;
            public static int TitlePageIndicator_selectedBold;
            public static int TitlePageIndicator_selectedColor;
            public static int TitlePageIndicator_titlePadding;
            public static int TitlePageIndicator_topPadding;
            public static int[] UnderlinePageIndicator;
            public static int UnderlinePageIndicator_android_background;
            public static int UnderlinePageIndicator_fadeDelay;
            public static int UnderlinePageIndicator_fadeLength;
            public static int UnderlinePageIndicator_fades;
            public static int UnderlinePageIndicator_selectedColor;
            public static int[] ViewPagerIndicator;
            public static int ViewPagerIndicator_vpiCirclePageIndicatorStyle;
            public static int ViewPagerIndicator_vpiIconPageIndicatorStyle;
            public static int ViewPagerIndicator_vpiLinePageIndicatorStyle;
            public static int ViewPagerIndicator_vpiTabPageIndicatorStyle;
            public static int ViewPagerIndicator_vpiTitlePageIndicatorStyle;
            public static int ViewPagerIndicator_vpiUnderlinePageIndicatorStyle;
        }
    }
}
