#pragma warning disable 1591

namespace Events.Android
{
	/// <summary>
	///  Designer generated class for the resource items of the assembly. Do not modify it
	///  or any of its context as it can cause your application workflow corruption. If you
	///  need to update it, delete the whole file and do a build inside Xamarin Studio.
	/// </summary>
	public partial class Resource
	{
		public partial class Color
		{
			public const int Contact_Text = 2131362012;
			
			public const int Contact_buttonText = 2131362013;
			
			public const int abc_background_cache_hint_selector_material_dark = 2131362033;
			
			public const int abc_background_cache_hint_selector_material_light = 2131362034;
			
			public const int abc_color_highlight_material = 2131362035;
			
			public const int abc_input_method_navigation_guard = 2131361802;
			
			public const int abc_primary_text_disable_only_material_dark = 2131362036;
			
			public const int abc_primary_text_disable_only_material_light = 2131362037;
			
			public const int abc_primary_text_material_dark = 2131362038;
			
			public const int abc_primary_text_material_light = 2131362039;
			
			public const int abc_search_url_text = 2131362040;
			
			public const int abc_search_url_text_normal = 2131361803;
			
			public const int abc_search_url_text_pressed = 2131361804;
			
			public const int abc_search_url_text_selected = 2131361805;
			
			public const int abc_secondary_text_material_dark = 2131362041;
			
			public const int abc_secondary_text_material_light = 2131362042;
			
			public const int accent_material_dark = 2131361806;
			
			public const int accent_material_light = 2131361807;
			
			public const int app_primary_color = 2131361962;
			
			public const int app_primary_color_dark = 2131361961;
			
			public const int background_floating_material_dark = 2131361808;
			
			public const int background_floating_material_light = 2131361809;
			
			public const int background_material_dark = 2131361810;
			
			public const int background_material_light = 2131361811;
			
			public const int black_10pc = 2131362014;
			
			public const int black_80pc = 2131362015;
			
			public const int bright_foreground_disabled_material_dark = 2131361812;
			
			public const int bright_foreground_disabled_material_light = 2131361813;
			
			public const int bright_foreground_inverse_material_dark = 2131361814;
			
			public const int bright_foreground_inverse_material_light = 2131361815;
			
			public const int bright_foreground_material_dark = 2131361816;
			
			public const int bright_foreground_material_light = 2131361817;
			
			public const int btn_open_conference_disabled = 2131362001;
			
			public const int btn_open_conference_noraml = 2131362000;
			
			public const int btn_open_conference_text = 2131362043;
			
			public const int btn_open_pin = 2131362044;
			
			public const int button_material_dark = 2131361818;
			
			public const int button_material_light = 2131361819;
			
			public const int cardview_dark_background = 2131361860;
			
			public const int cardview_light_background = 2131361861;
			
			public const int cardview_shadow_end_color = 2131361862;
			
			public const int cardview_shadow_start_color = 2131361863;
			
			public const int choose_language_item_selected = 2131362031;
			
			public const int comment_text = 2131361964;
			
			public const int common_action_bar_splitter = 2131361873;
			
			public const int common_report_title = 2131361965;
			
			public const int common_signin_btn_dark_text_default = 2131361864;
			
			public const int common_signin_btn_dark_text_disabled = 2131361866;
			
			public const int common_signin_btn_dark_text_focused = 2131361867;
			
			public const int common_signin_btn_dark_text_pressed = 2131361865;
			
			public const int common_signin_btn_default_background = 2131361872;
			
			public const int common_signin_btn_light_text_default = 2131361868;
			
			public const int common_signin_btn_light_text_disabled = 2131361870;
			
			public const int common_signin_btn_light_text_focused = 2131361871;
			
			public const int common_signin_btn_light_text_pressed = 2131361869;
			
			public const int common_signin_btn_text_dark = 2131362045;
			
			public const int common_signin_btn_text_light = 2131362046;
			
			public const int conferences_network_error_text = 2131362025;
			
			public const int conferences_progress_tint = 2131362024;
			
			public const int default_background = 2131361963;
			
			public const int default_circle_indicator_fill_color = 2131361895;
			
			public const int default_circle_indicator_page_color = 2131361896;
			
			public const int default_circle_indicator_stroke_color = 2131361897;
			
			public const int default_line_indicator_selected_color = 2131361898;
			
			public const int default_line_indicator_unselected_color = 2131361899;
			
			public const int default_pressed_color = 2131362017;
			
			public const int default_text_dark = 2131361998;
			
			public const int default_text_medium = 2131361999;
			
			public const int default_title_indicator_footer_color = 2131361900;
			
			public const int default_title_indicator_selected_color = 2131361901;
			
			public const int default_title_indicator_text_color = 2131361902;
			
			public const int default_underline_indicator_selected_color = 2131361903;
			
			public const int design_fab_shadow_end_color = 2131361792;
			
			public const int design_fab_shadow_mid_color = 2131361793;
			
			public const int design_fab_shadow_start_color = 2131361794;
			
			public const int design_fab_stroke_end_inner_color = 2131361795;
			
			public const int design_fab_stroke_end_outer_color = 2131361796;
			
			public const int design_fab_stroke_top_inner_color = 2131361797;
			
			public const int design_fab_stroke_top_outer_color = 2131361798;
			
			public const int design_snackbar_background_color = 2131361799;
			
			public const int design_textinput_error_color_dark = 2131361800;
			
			public const int design_textinput_error_color_light = 2131361801;
			
			public const int dim_foreground_disabled_material_dark = 2131361820;
			
			public const int dim_foreground_disabled_material_light = 2131361821;
			
			public const int dim_foreground_material_dark = 2131361822;
			
			public const int dim_foreground_material_light = 2131361823;
			
			public const int edit_pin_error = 2131362047;
			
			public const int edit_pin_text = 2131362048;
			
			public const int favorite_color = 2131361966;
			
			public const int foreground_material_dark = 2131361824;
			
			public const int foreground_material_light = 2131361825;
			
			public const int highlighted_text_material_dark = 2131361826;
			
			public const int highlighted_text_material_light = 2131361827;
			
			public const int hint_foreground_material_dark = 2131361828;
			
			public const int hint_foreground_material_light = 2131361829;
			
			public const int hs__accept_button_icon_dark = 2131361904;
			
			public const int hs__accept_button_icon_light = 2131361905;
			
			public const int hs__actionbar_compat_background_dark = 2131361906;
			
			public const int hs__actionbar_compat_background_light = 2131361907;
			
			public const int hs__actionbar_compat_background_light_dark_actionbar = 2131361908;
			
			public const int hs__actionbar_compat_text_primary_dark = 2131361909;
			
			public const int hs__actionbar_compat_text_primary_light = 2131361910;
			
			public const int hs__actionbutton_icon_dark = 2131361911;
			
			public const int hs__actionbutton_icon_light = 2131361912;
			
			public const int hs__actionbutton_notification_icon_dark = 2131361913;
			
			public const int hs__actionbutton_notification_icon_light = 2131361914;
			
			public const int hs__actionbutton_notification_text_dark = 2131361915;
			
			public const int hs__actionbutton_notification_text_light = 2131361916;
			
			public const int hs__admin_chat_bubble_dark = 2131361917;
			
			public const int hs__admin_chat_bubble_light = 2131361918;
			
			public const int hs__attach_screenshot_button_icon_dark = 2131361919;
			
			public const int hs__attach_screenshot_button_icon_light = 2131361920;
			
			public const int hs__button_compound_drawable_icon_dark = 2131361921;
			
			public const int hs__button_compound_drawable_icon_light = 2131361922;
			
			public const int hs__chat_bubble_separator_dark = 2131361923;
			
			public const int hs__chat_bubble_separator_light = 2131361924;
			
			public const int hs__csat_dialog_background_color_dark = 2131361925;
			
			public const int hs__csat_dialog_background_color_light = 2131361926;
			
			public const int hs__download_attachment_button_icon_dark = 2131361927;
			
			public const int hs__download_attachment_button_icon_light = 2131361928;
			
			public const int hs__faq_footer_separator_dark = 2131361929;
			
			public const int hs__faq_footer_separator_light = 2131361930;
			
			public const int hs__launch_attachment_button_icon_dark = 2131361931;
			
			public const int hs__launch_attachment_button_icon_light = 2131361932;
			
			public const int hs__messages_text_dark = 2131361933;
			
			public const int hs__messages_text_light = 2131361934;
			
			public const int hs__question_footer_background_dark = 2131361935;
			
			public const int hs__question_footer_background_light = 2131361936;
			
			public const int hs__question_helpful_button_text_dark = 2131361937;
			
			public const int hs__question_helpful_button_text_light = 2131361938;
			
			public const int hs__question_unhelpful_button_text_dark = 2131361939;
			
			public const int hs__question_unhelpful_button_text_light = 2131361940;
			
			public const int hs__questions_pagertabstrip_background_dark = 2131361941;
			
			public const int hs__questions_pagertabstrip_background_light = 2131361942;
			
			public const int hs__questions_pagertabstrip_indicator_dark = 2131361943;
			
			public const int hs__questions_pagertabstrip_indicator_light = 2131361944;
			
			public const int hs__questions_pagertabstrip_text_dark = 2131361945;
			
			public const int hs__questions_pagertabstrip_text_light = 2131361946;
			
			public const int hs__reject_button_icon_dark = 2131361947;
			
			public const int hs__reject_button_icon_light = 2131361948;
			
			public const int hs__review_button_icon_dark = 2131361949;
			
			public const int hs__review_button_icon_light = 2131361950;
			
			public const int hs__search_highlight_color_dark = 2131361951;
			
			public const int hs__search_highlight_color_light = 2131361952;
			
			public const int hs__send_message_button_active_icon_dark = 2131361953;
			
			public const int hs__send_message_button_active_icon_light = 2131361954;
			
			public const int hs__send_message_button_icon_dark = 2131361955;
			
			public const int hs__send_message_button_icon_light = 2131361956;
			
			public const int hs__separator_dark = 2131361957;
			
			public const int hs__separator_light = 2131361958;
			
			public const int hs__user_chat_bubble_dark = 2131361959;
			
			public const int hs__user_chat_bubble_light = 2131361960;
			
			public const int list_item_bkg = 2131361969;
			
			public const int list_item_bkg_pressed = 2131361970;
			
			public const int location_header_color = 2131361971;
			
			public const int location_highlight = 2131361972;
			
			public const int location_side = 2131361973;
			
			public const int material_blue_grey_800 = 2131361830;
			
			public const int material_blue_grey_900 = 2131361831;
			
			public const int material_blue_grey_950 = 2131361832;
			
			public const int material_deep_teal_200 = 2131361833;
			
			public const int material_deep_teal_500 = 2131361834;
			
			public const int material_grey_100 = 2131361835;
			
			public const int material_grey_300 = 2131361836;
			
			public const int material_grey_50 = 2131361837;
			
			public const int material_grey_600 = 2131361838;
			
			public const int material_grey_800 = 2131361839;
			
			public const int material_grey_850 = 2131361840;
			
			public const int material_grey_900 = 2131361841;
			
			public const int meetingColor_Cancelled = 2131362010;
			
			public const int meetingColor_Confirmed = 2131362009;
			
			public const int meetingColor_NeedConfirmation = 2131362008;
			
			public const int meetingColor_None = 2131362011;
			
			public const int meetingColor_WaitConfirmation = 2131362007;
			
			public const int menubutton = 2131362006;
			
			public const int my_office_blue = 2131362032;
			
			public const int navigationHeader_buttonBackground = 2131361974;
			
			public const int navigationHeader_buttonBackground_selected = 2131361975;
			
			public const int navigation_bkg = 2131361967;
			
			public const int primary_dark_material_dark = 2131361842;
			
			public const int primary_dark_material_light = 2131361843;
			
			public const int primary_material_dark = 2131361844;
			
			public const int primary_material_light = 2131361845;
			
			public const int primary_text_default_material_dark = 2131361846;
			
			public const int primary_text_default_material_light = 2131361847;
			
			public const int primary_text_disabled_material_dark = 2131361848;
			
			public const int primary_text_disabled_material_light = 2131361849;
			
			public const int questions_button = 2131361976;
			
			public const int questions_button_pressed = 2131361977;
			
			public const int rate_button_normal = 2131361978;
			
			public const int rate_button_pressed = 2131361979;
			
			public const int rating_dialog_background = 2131361980;
			
			public const int rating_dialog_rated_button = 2131361981;
			
			public const int report_color = 2131361982;
			
			public const int report_color_light = 2131361983;
			
			public const int report_description_sections_separator = 2131361997;
			
			public const int report_shadow = 2131361984;
			
			public const int report_track_color = 2131361985;
			
			public const int ripple_material_dark = 2131361850;
			
			public const int ripple_material_light = 2131361851;
			
			public const int scanqr_pin_error = 2131362020;
			
			public const int scanqr_pin_error_border = 2131362021;
			
			public const int scanqr_pin_hint = 2131362018;
			
			public const int scanqr_pin_text = 2131362019;
			
			public const int scanqr_scan_text = 2131362022;
			
			public const int scanqr_scan_text_disabled = 2131362023;
			
			public const int schedule_day_item_day = 2131362049;
			
			public const int schedule_day_item_week_default = 2131362028;
			
			public const int search_bkg = 2131361968;
			
			public const int secondary_text_default_material_dark = 2131361852;
			
			public const int secondary_text_default_material_light = 2131361853;
			
			public const int secondary_text_disabled_material_dark = 2131361854;
			
			public const int secondary_text_disabled_material_light = 2131361855;
			
			public const int show_menu_progress = 2131362026;
			
			public const int signup_facebook_disabled = 2131361986;
			
			public const int signup_facebook_normal = 2131361987;
			
			public const int signup_facebook_pressed = 2131361988;
			
			public const int signup_google_normal = 2131361989;
			
			public const int signup_google_pressed = 2131361990;
			
			public const int signup_vk_normal = 2131361991;
			
			public const int signup_vk_pressed = 2131361992;
			
			public const int speaker_eventitem_border_color = 2131361993;
			
			public const int speaker_eventitem_selected_color = 2131361996;
			
			public const int switch_thumb_disabled_material_dark = 2131361856;
			
			public const int switch_thumb_disabled_material_light = 2131361857;
			
			public const int switch_thumb_material_dark = 2131362050;
			
			public const int switch_thumb_material_light = 2131362051;
			
			public const int switch_thumb_normal_material_dark = 2131361858;
			
			public const int switch_thumb_normal_material_light = 2131361859;
			
			public const int track_line = 2131361994;
			
			public const int track_title_color = 2131361995;
			
			public const int transluent_statusbar = 2131362027;
			
			public const int twitter_light = 2131362002;
			
			public const int twitter_line = 2131362003;
			
			public const int twitter_link = 2131362004;
			
			public const int twitter_text = 2131362005;
			
			public const int vpi__background_holo_dark = 2131361887;
			
			public const int vpi__background_holo_light = 2131361888;
			
			public const int vpi__bright_foreground_disabled_holo_dark = 2131361891;
			
			public const int vpi__bright_foreground_disabled_holo_light = 2131361892;
			
			public const int vpi__bright_foreground_holo_dark = 2131361889;
			
			public const int vpi__bright_foreground_holo_light = 2131361890;
			
			public const int vpi__bright_foreground_inverse_holo_dark = 2131361893;
			
			public const int vpi__bright_foreground_inverse_holo_light = 2131361894;
			
			public const int vpi__dark_theme = 2131362052;
			
			public const int vpi__light_theme = 2131362053;
			
			public const int wallet_bright_foreground_disabled_holo_light = 2131361879;
			
			public const int wallet_bright_foreground_holo_dark = 2131361874;
			
			public const int wallet_bright_foreground_holo_light = 2131361880;
			
			public const int wallet_dim_foreground_disabled_holo_dark = 2131361876;
			
			public const int wallet_dim_foreground_holo_dark = 2131361875;
			
			public const int wallet_dim_foreground_inverse_disabled_holo_dark = 2131361878;
			
			public const int wallet_dim_foreground_inverse_holo_dark = 2131361877;
			
			public const int wallet_highlighted_text_holo_dark = 2131361884;
			
			public const int wallet_highlighted_text_holo_light = 2131361883;
			
			public const int wallet_hint_foreground_holo_dark = 2131361882;
			
			public const int wallet_hint_foreground_holo_light = 2131361881;
			
			public const int wallet_holo_blue_light = 2131361885;
			
			public const int wallet_link_text_light = 2131361886;
			
			public const int wallet_primary_text_holo_light = 2131362054;
			
			public const int wallet_secondary_text_holo_dark = 2131362055;
			
			public const int welcome_button_color_normal = 2131362029;
			
			public const int welcome_button_color_pressed = 2131362030;
			
			public const int white_20pc = 2131362016;
			
			public const int activeColor = 2131362056;
			
			public const int background_selected_list_item = 2131362057;
			
			public const int canvas = 2131362058;
			
			public const int common_green = 2131362059;
			
			public const int common_pink = 2131362060;
			
			public const int common_yellow = 2131362061;
			
			public const int HashTagColor = 2131362062;
			
			public const int LinkColor = 2131362063;
			
			public const int meeting_status_canceled = 2131362064;
			
			public const int meeting_status_confirmed = 2131362065;
			
			public const int meeting_status_needConfirm = 2131362066;
			
			public const int meeting_status_pick = 2131362067;
			
			public const int meeting_status_pick_pressed = 2131362068;
			
			public const int meeting_status_waitConfirm = 2131362069;
			
			public const int primaryDark = 2131362070;
			
			public const int status_text_color = 2131362071;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Dimension
		{
			public const int Bubble_margin = 2131230883;
			
			public const int Bubble_radius = 2131230884;
			
			public const int Page_report_speaker_face = 2131230877;
			
			public const int Page_report_speaker_height = 2131230876;
			
			public const int Page_report_speaker_list_top_offset = 2131230878;
			
			public const int Page_speaker_event_height = 2131230871;
			
			public const int Page_speaker_info_whitespace = 2131230879;
			
			public const int Page_track_image_hight = 2131230880;
			
			public const int abc_action_bar_content_inset_material = 2131230762;
			
			public const int abc_action_bar_default_height_material = 2131230750;
			
			public const int abc_action_bar_default_padding_end_material = 2131230763;
			
			public const int abc_action_bar_default_padding_start_material = 2131230764;
			
			public const int abc_action_bar_icon_vertical_padding_material = 2131230766;
			
			public const int abc_action_bar_overflow_padding_end_material = 2131230767;
			
			public const int abc_action_bar_overflow_padding_start_material = 2131230768;
			
			public const int abc_action_bar_progress_bar_size = 2131230751;
			
			public const int abc_action_bar_stacked_max_height = 2131230769;
			
			public const int abc_action_bar_stacked_tab_max_width = 2131230770;
			
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131230771;
			
			public const int abc_action_bar_subtitle_top_margin_material = 2131230772;
			
			public const int abc_action_button_min_height_material = 2131230773;
			
			public const int abc_action_button_min_width_material = 2131230774;
			
			public const int abc_action_button_min_width_overflow_material = 2131230775;
			
			public const int abc_alert_dialog_button_bar_height = 2131230749;
			
			public const int abc_button_inset_horizontal_material = 2131230776;
			
			public const int abc_button_inset_vertical_material = 2131230777;
			
			public const int abc_button_padding_horizontal_material = 2131230778;
			
			public const int abc_button_padding_vertical_material = 2131230779;
			
			public const int abc_config_prefDialogWidth = 2131230754;
			
			public const int abc_control_corner_material = 2131230780;
			
			public const int abc_control_inset_material = 2131230781;
			
			public const int abc_control_padding_material = 2131230782;
			
			public const int abc_dialog_fixed_height_major = 2131230755;
			
			public const int abc_dialog_fixed_height_minor = 2131230756;
			
			public const int abc_dialog_fixed_width_major = 2131230757;
			
			public const int abc_dialog_fixed_width_minor = 2131230758;
			
			public const int abc_dialog_list_padding_vertical_material = 2131230783;
			
			public const int abc_dialog_min_width_major = 2131230759;
			
			public const int abc_dialog_min_width_minor = 2131230760;
			
			public const int abc_dialog_padding_material = 2131230784;
			
			public const int abc_dialog_padding_top_material = 2131230785;
			
			public const int abc_disabled_alpha_material_dark = 2131230786;
			
			public const int abc_disabled_alpha_material_light = 2131230787;
			
			public const int abc_dropdownitem_icon_width = 2131230788;
			
			public const int abc_dropdownitem_text_padding_left = 2131230789;
			
			public const int abc_dropdownitem_text_padding_right = 2131230790;
			
			public const int abc_edit_text_inset_bottom_material = 2131230791;
			
			public const int abc_edit_text_inset_horizontal_material = 2131230792;
			
			public const int abc_edit_text_inset_top_material = 2131230793;
			
			public const int abc_floating_window_z = 2131230794;
			
			public const int abc_list_item_padding_horizontal_material = 2131230795;
			
			public const int abc_panel_menu_list_width = 2131230796;
			
			public const int abc_search_view_preferred_width = 2131230797;
			
			public const int abc_search_view_text_min_width = 2131230761;
			
			public const int abc_seekbar_track_background_height_material = 2131230798;
			
			public const int abc_seekbar_track_progress_height_material = 2131230799;
			
			public const int abc_select_dialog_padding_start_material = 2131230800;
			
			public const int abc_switch_padding = 2131230765;
			
			public const int abc_text_size_body_1_material = 2131230801;
			
			public const int abc_text_size_body_2_material = 2131230802;
			
			public const int abc_text_size_button_material = 2131230803;
			
			public const int abc_text_size_caption_material = 2131230804;
			
			public const int abc_text_size_display_1_material = 2131230805;
			
			public const int abc_text_size_display_2_material = 2131230806;
			
			public const int abc_text_size_display_3_material = 2131230807;
			
			public const int abc_text_size_display_4_material = 2131230808;
			
			public const int abc_text_size_headline_material = 2131230809;
			
			public const int abc_text_size_large_material = 2131230810;
			
			public const int abc_text_size_medium_material = 2131230811;
			
			public const int abc_text_size_menu_material = 2131230812;
			
			public const int abc_text_size_small_material = 2131230813;
			
			public const int abc_text_size_subhead_material = 2131230814;
			
			public const int abc_text_size_subtitle_material_toolbar = 2131230752;
			
			public const int abc_text_size_title_material = 2131230815;
			
			public const int abc_text_size_title_material_toolbar = 2131230753;
			
			public const int activity_horizontal_margin = 2131230844;
			
			public const int activity_vertical_margin = 2131230845;
			
			public const int alert_dialog_icon_size = 2131230901;
			
			public const int attendee_info_row_height = 2131230941;
			
			public const int bubble_image_height = 2131230885;
			
			public const int card_elevation_normal = 2131230939;
			
			public const int card_elevation_pressed = 2131230940;
			
			public const int cardview_compat_inset_shadow = 2131230827;
			
			public const int cardview_default_elevation = 2131230828;
			
			public const int cardview_default_radius = 2131230829;
			
			public const int chat_bubble_width = 2131230897;
			
			public const int chat_dialog_header_button_corner_radius = 2131230899;
			
			public const int chat_navigation_expanded_header_height = 2131230898;
			
			public const int choose_language_submit_button_height = 2131230945;
			
			public const int conference_drawerMaxWidth = 2131230936;
			
			public const int conference_list_item_corners = 2131230930;
			
			public const int conference_list_item_max_width = 2131230934;
			
			public const int conference_list_item_side_margin = 2131230933;
			
			public const int conferences_biglogo_height = 2131230928;
			
			public const int conferences_list_padding = 2131230931;
			
			public const int conferences_smalllogo_height = 2131230929;
			
			public const int conferences_toolbar_height = 2131230927;
			
			public const int conferences_toolbar_minheight = 2131230932;
			
			public const int contact_headerHeight = 2131230937;
			
			public const int day_header_title_size = 2131230882;
			
			public const int default_circle_indicator_radius = 2131230831;
			
			public const int default_circle_indicator_stroke_width = 2131230832;
			
			public const int default_line_indicator_gap_width = 2131230834;
			
			public const int default_line_indicator_line_width = 2131230833;
			
			public const int default_line_indicator_stroke_width = 2131230835;
			
			public const int default_title_indicator_clip_padding = 2131230836;
			
			public const int default_title_indicator_footer_indicator_height = 2131230838;
			
			public const int default_title_indicator_footer_indicator_underline_padding = 2131230839;
			
			public const int default_title_indicator_footer_line_height = 2131230837;
			
			public const int default_title_indicator_footer_padding = 2131230840;
			
			public const int default_title_indicator_text_size = 2131230841;
			
			public const int default_title_indicator_title_padding = 2131230842;
			
			public const int default_title_indicator_top_padding = 2131230843;
			
			public const int design_appbar_elevation = 2131230728;
			
			public const int design_bottom_sheet_modal_elevation = 2131230729;
			
			public const int design_bottom_sheet_modal_peek_height = 2131230730;
			
			public const int design_fab_border_width = 2131230731;
			
			public const int design_fab_elevation = 2131230732;
			
			public const int design_fab_image_size = 2131230733;
			
			public const int design_fab_size_mini = 2131230734;
			
			public const int design_fab_size_normal = 2131230735;
			
			public const int design_fab_translation_z_pressed = 2131230736;
			
			public const int design_navigation_elevation = 2131230737;
			
			public const int design_navigation_icon_padding = 2131230738;
			
			public const int design_navigation_icon_size = 2131230739;
			
			public const int design_navigation_max_width = 2131230720;
			
			public const int design_navigation_padding_bottom = 2131230740;
			
			public const int design_navigation_separator_vertical_padding = 2131230741;
			
			public const int design_snackbar_action_inline_max_width = 2131230721;
			
			public const int design_snackbar_background_corner_radius = 2131230722;
			
			public const int design_snackbar_elevation = 2131230742;
			
			public const int design_snackbar_extra_spacing_horizontal = 2131230723;
			
			public const int design_snackbar_max_width = 2131230724;
			
			public const int design_snackbar_min_width = 2131230725;
			
			public const int design_snackbar_padding_horizontal = 2131230743;
			
			public const int design_snackbar_padding_vertical = 2131230744;
			
			public const int design_snackbar_padding_vertical_2lines = 2131230726;
			
			public const int design_snackbar_text_size = 2131230745;
			
			public const int design_tab_max_width = 2131230746;
			
			public const int design_tab_scrollable_min_width = 2131230727;
			
			public const int design_tab_text_size = 2131230747;
			
			public const int design_tab_text_size_2line = 2131230748;
			
			public const int disabled_alpha_material_dark = 2131230816;
			
			public const int disabled_alpha_material_light = 2131230817;
			
			public const int dp_in_minute = 2131230894;
			
			public const int eventQuestionSpeakerThumbnail = 2131230896;
			
			public const int eventQuestion_height = 2131230895;
			
			public const int bravodor_logo_margin_left = 2131230904;
			
			public const int favorite_location_margin = 2131230889;
			
			public const int favorite_location_text_size = 2131230890;
			
			public const int favorite_report_top_margin = 2131230891;
			
			public const int highlight_alpha_material_colored = 2131230818;
			
			public const int highlight_alpha_material_dark = 2131230819;
			
			public const int highlight_alpha_material_light = 2131230820;
			
			public const int hs__actionbar_compat_button_home_width = 2131230846;
			
			public const int hs__actionbar_compat_button_width = 2131230847;
			
			public const int hs__actionbar_compat_height = 2131230848;
			
			public const int hs__actionbar_compat_icon_vertical_padding = 2131230849;
			
			public const int hs__button_padding_right = 2131230850;
			
			public const int hs__content_wrapper_padding = 2131230851;
			
			public const int hs__content_wrapper_top_padding = 2131230852;
			
			public const int hs__faqs_sync_status_height = 2131230853;
			
			public const int hs__listPreferredItemHeightSmall = 2131230854;
			
			public const int hs__listPreferredItemPaddingBottom = 2131230855;
			
			public const int hs__listPreferredItemPaddingLeft = 2131230856;
			
			public const int hs__listPreferredItemPaddingRight = 2131230857;
			
			public const int hs__listPreferredItemPaddingTop = 2131230858;
			
			public const int hs__marginLeft = 2131230859;
			
			public const int hs__msgActionButtonPadding = 2131230860;
			
			public const int hs__msgPreferredItemPaddingBottom = 2131230861;
			
			public const int hs__msgPreferredItemPaddingLeft = 2131230862;
			
			public const int hs__msgPreferredItemPaddingRight = 2131230863;
			
			public const int hs__msgPreferredItemPaddingTop = 2131230864;
			
			public const int hs__msg_timestamp_alpha = 2131230865;
			
			public const int hs__msg_timestamp_padding = 2131230866;
			
			public const int hs__question_text_padding = 2131230867;
			
			public const int hs__tablet_dialog_horizontal_scale = 2131230869;
			
			public const int hs__tablet_dialog_vertical_scale = 2131230870;
			
			public const int hs__textSizeSmall = 2131230868;
			
			public const int indoor_floor_switcher_height = 2131230906;
			
			public const int indoor_floor_switcher_width = 2131230905;
			
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131230824;
			
			public const int item_touch_helper_swipe_escape_max_velocity = 2131230825;
			
			public const int item_touch_helper_swipe_escape_velocity = 2131230826;
			
			public const int list_separator_margins = 2131230892;
			
			public const int location_header_height = 2131230887;
			
			public const int map_marker_circle_size = 2131230959;
			
			public const int match_parent = 2131230961;
			
			public const int menu_footer_image_height = 2131230918;
			
			public const int menu_footer_image_margins = 2131230914;
			
			public const int menu_footer_minheight = 2131230912;
			
			public const int menu_footer_top_margin = 2131230913;
			
			public const int menu_header_bottom_margin = 2131230916;
			
			public const int menu_header_height = 2131230907;
			
			public const int menu_header_icon_corners = 2131230917;
			
			public const int menu_header_title_top_spacing = 2131230919;
			
			public const int menu_header_top_margin = 2131230920;
			
			public const int menu_header_top_offset = 2131230915;
			
			public const int menu_item_bottomMargin = 2131230911;
			
			public const int menu_item_height = 2131230908;
			
			public const int menu_item_icon_size = 2131230909;
			
			public const int menu_item_topMargin = 2131230910;
			
			public const int menu_items_list_width_in_percentage = 2131230960;
			
			public const int mr_media_route_controller_art_max_height = 2131230830;
			
			public const int my_office_content_sides_padding = 2131230950;
			
			public const int my_office_content_top_padding = 2131230949;
			
			public const int my_office_privacy_link_bottom_pading = 2131230953;
			
			public const int my_office_qr_code_size = 2131230952;
			
			public const int my_office_user_info_sides_padding = 2131230951;
			
			public const int navigation_header_height = 2131230873;
			
			public const int navigation_icon_width = 2131230888;
			
			public const int navigation_tab_image_width = 2131230902;
			
			public const int navigation_tab_text_width = 2131230903;
			
			public const int notification_large_icon_height = 2131230821;
			
			public const int notification_large_icon_width = 2131230822;
			
			public const int notification_subtext_size = 2131230823;
			
			public const int parallax_image_height = 2131230925;
			
			public const int personal_info_content_sides_padding = 2131230956;
			
			public const int personal_info_content_top_padding = 2131230957;
			
			public const int report_event_speaker_height = 2131230875;
			
			public const int report_image_height = 2131230886;
			
			public const int report_location_underline_dash = 2131230947;
			
			public const int report_location_underline_gap = 2131230948;
			
			public const int report_location_underline_width = 2131230946;
			
			public const int schedule_day_navigation_header_text = 2131230881;
			
			public const int schedule_icon_height = 2131230922;
			
			public const int schedule_icon_size = 2131230921;
			
			public const int schedule_icon_width = 2131230923;
			
			public const int schedule_report_speakeritem_minheight = 2131230924;
			
			public const int secion_header_height = 2131230874;
			
			public const int sessionItem_corners = 2131230938;
			
			public const int share_contacts_content_sides_padding = 2131230954;
			
			public const int share_contacts_content_top_padding = 2131230955;
			
			public const int sidebar_icon_logo_size = 2131230935;
			
			public const int solid_color_shadow_height = 2131230958;
			
			public const int speaker_bottom_min_height = 2131230872;
			
			public const int spinner_item_text_size = 2131230893;
			
			public const int timetable_daypicker_item_width_collapsed = 2131230943;
			
			public const int timetable_daypicker_item_width_full = 2131230942;
			
			public const int toolbar_margin_start = 2131230926;
			
			public const int welcome_button_corners_radius = 2131230944;
			
			public const int welcome_chat_button_corner_radius = 2131230900;
			
			public const int wrap_content = 2131230962;
			
			public const int abc_action_bar_default_height_material_min = 2131230963;
			
			public const int choose_language_maranda_padding = 2131230964;
			
			public const int conference_card_date_width = 2131230965;
			
			public const int conference_card_date_width_collapsed = 2131230966;
			
			public const int conferenceItemBackgroundCorners = 2131230967;
			
			public const int conferences_list_item_corners_radius = 2131230968;
			
			public const int core_chat_dialog_header_height_collapsed = 2131230969;
			
			public const int core_chat_dialog_header_height_expanded = 2131230970;
			
			public const int favorite_location_label = 2131230971;
			
			public const int favorite_location_label_padding = 2131230972;
			
			public const int footer_icon_max_size = 2131230973;
			
			public const int map_marker_anchor_distance = 2131230974;
			
			public const int max_schedule_days_column_width = 2131230975;
			
			public const int menu_footer_icon_vert_margin = 2131230976;
			
			public const int menu_footer_item_vert_margin = 2131230977;
			
			public const int menu_list_header_inner_height = 2131230978;
			
			public const int menu_list_header_outer_height = 2131230979;
			
			public const int menu_list_item_height = 2131230980;
			
			public const int menu_list_item_horz_margin = 2131230981;
			
			public const int menu_list_item_vert_margin = 2131230982;
			
			public const int menu_logo_max_height = 2131230983;
			
			public const int mm_standard_height_primary = 2131230984;
			
			public const int schedule_event_1_minute_height = 2131230985;
			
			public const int session_calendar_corner_radius = 2131230986;
			
			public const int smallLogoHeight = 2131230987;
			
			public const int tabbed_bar_image_tab_width = 2131230988;
			
			public const int tabbed_bar_text_tab_width = 2131230989;
			
			public const int toolbar_height_shadow_height = 2131230990;
			
			public const int toolbar_height_with_logo = 2131230991;
			
			public const int toolbarMaxHeight = 2131230992;
			
			public const int toolbarMinHeight = 2131230993;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
	}
}
#pragma warning restore 1591
