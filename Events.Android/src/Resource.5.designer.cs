using Android.Runtime;

namespace Events.Android
{
	public partial class Resource
	{
		public partial class Id
		{
			// aapt resource value: 0x7f0b000b
			public const int MvvmCrossTagId = 2131427339;

			// aapt resource value: 0x7f0b000c
			public const int MvxBindingTagUnique = 2131427340;

			// aapt resource value: 0x7f0b01e7
			public const int about_layout = 2131427815;

			// aapt resource value: 0x7f0b0148
			public const int action0 = 2131427656;

			// aapt resource value: 0x7f0b007c
			public const int action_bar = 2131427452;

			// aapt resource value: 0x7f0b0001
			public const int action_bar_activity_content = 2131427329;

			// aapt resource value: 0x7f0b007b
			public const int action_bar_container = 2131427451;

			// aapt resource value: 0x7f0b0077
			public const int action_bar_root = 2131427447;

			// aapt resource value: 0x7f0b0002
			public const int action_bar_spinner = 2131427330;

			// aapt resource value: 0x7f0b0060
			public const int action_bar_subtitle = 2131427424;

			// aapt resource value: 0x7f0b005f
			public const int action_bar_title = 2131427423;

			// aapt resource value: 0x7f0b007d
			public const int action_context_bar = 2131427453;

			// aapt resource value: 0x7f0b014c
			public const int action_divider = 2131427660;

			// aapt resource value: 0x7f0b0003
			public const int action_menu_divider = 2131427331;

			// aapt resource value: 0x7f0b0004
			public const int action_menu_presenter = 2131427332;

			// aapt resource value: 0x7f0b0079
			public const int action_mode_bar = 2131427449;

			// aapt resource value: 0x7f0b0078
			public const int action_mode_bar_stub = 2131427448;

			// aapt resource value: 0x7f0b0061
			public const int action_mode_close_button = 2131427425;

			// aapt resource value: 0x7f0b01fe
			public const int action_search = 2131427838;

			// aapt resource value: 0x7f0b0062
			public const int activity_chooser_view_content = 2131427426;

			// aapt resource value: 0x7f0b01b6
			public const int add_contact_button = 2131427766;

			// aapt resource value: 0x7f0b00f7
			public const int additional_feedback = 2131427575;

			// aapt resource value: 0x7f0b0132
			public const int additional_space = 2131427634;

			// aapt resource value: 0x7f0b003e
			public const int adjust_height = 2131427390;

			// aapt resource value: 0x7f0b003f
			public const int adjust_width = 2131427391;

			// aapt resource value: 0x7f0b010b
			public const int admin_message = 2131427595;

			// aapt resource value: 0x7f0b006b
			public const int alertTitle = 2131427435;

			// aapt resource value: 0x7f0b005a
			public const int all = 2131427418;

			// aapt resource value: 0x7f0b0039
			public const int always = 2131427385;

			// aapt resource value: 0x7f0b01a1
			public const int anchor = 2131427745;

			// aapt resource value: 0x7f0b00a9
			public const int answer_button = 2131427497;

			// aapt resource value: 0x7f0b00aa
			public const int answer_button_title = 2131427498;

			// aapt resource value: 0x7f0b016f
			public const int app_logo = 2131427695;

			// aapt resource value: 0x7f0b0170
			public const int app_logo_big = 2131427696;

			// aapt resource value: 0x7f0b016c
			public const int appbar = 2131427692;

			// aapt resource value: 0x7f0b016d
			public const int appbar_collapsingToolbar = 2131427693;

			// aapt resource value: 0x7f0b016e
			public const int appbar_toolbar = 2131427694;

			// aapt resource value: 0x7f0b01e0
			public const int arrowBottom = 2131427808;

			// aapt resource value: 0x7f0b01de
			public const int arrowLeft = 2131427806;

			// aapt resource value: 0x7f0b01df
			public const int arrowRight = 2131427807;

			// aapt resource value: 0x7f0b013f
			public const int art = 2131427647;

			// aapt resource value: 0x7f0b01ab
			public const int askContainer = 2131427755;

			// aapt resource value: 0x7f0b01ae
			public const int attachments = 2131427758;

			// aapt resource value: 0x7f0b00b0
			public const int back_button = 2131427504;

			// aapt resource value: 0x7f0b00b1
			public const int back_button_image = 2131427505;

			// aapt resource value: 0x7f0b0092
			public const int background = 2131427474;

			// aapt resource value: 0x7f0b00c4
			public const int backgroundContainer = 2131427524;

			// aapt resource value: 0x7f0b00c7
			public const int backgroundView = 2131427527;

			// aapt resource value: 0x7f0b01a7
			public const int background_placeholder = 2131427751;

			// aapt resource value: 0x7f0b0168
			public const int backroundImageView = 2131427688;

			// aapt resource value: 0x7f0b0037
			public const int beginning = 2131427383;

			// aapt resource value: 0x7f0b00ab
			public const int block_button = 2131427499;

			// aapt resource value: 0x7f0b00ac
			public const int block_button_title = 2131427500;

			// aapt resource value: 0x7f0b0179
			public const int body = 2131427705;

			// aapt resource value: 0x7f0b004b
			public const int book_now = 2131427403;

			// aapt resource value: 0x7f0b0017
			public const int bottom = 2131427351;

			// aapt resource value: 0x7f0b005b
			public const int bottomLeft = 2131427419;

			// aapt resource value: 0x7f0b005c
			public const int bottomRight = 2131427420;

			// aapt resource value: 0x7f0b01d9
			public const int bottom_toolbar_container = 2131427801;

			// aapt resource value: 0x7f0b01e6
			public const int bottomtBorder = 2131427814;

			// aapt resource value: 0x7f0b0099
			public const int btnCancel = 2131427481;

			// aapt resource value: 0x7f0b01bb
			public const int btnFacebookSignup = 2131427771;

			// aapt resource value: 0x7f0b01ad
			public const int btnQuestions = 2131427757;

			// aapt resource value: 0x7f0b01ac
			public const int btnRate = 2131427756;

			// aapt resource value: 0x7f0b0189
			public const int btnSendQuestion = 2131427721;

			// aapt resource value: 0x7f0b00e0
			public const int btn_like = 2131427552;

			// aapt resource value: 0x7f0b0152
			public const int btn_open = 2131427666;

			// aapt resource value: 0x7f0b00e3
			public const int btn_options = 2131427555;

			// aapt resource value: 0x7f0b0153
			public const int btn_registration = 2131427667;

			// aapt resource value: 0x7f0b0164
			public const int btn_send = 2131427684;

			// aapt resource value: 0x7f0b0159
			public const int btn_submit = 2131427673;

			// aapt resource value: 0x7f0b00ec
			public const int button = 2131427564;

			// aapt resource value: 0x7f0b0066
			public const int buttonPanel = 2131427430;

			// aapt resource value: 0x7f0b0121
			public const int button_containers = 2131427617;

			// aapt resource value: 0x7f0b010c
			public const int button_separator = 2131427596;

			// aapt resource value: 0x7f0b01ef
			public const int button_shadow = 2131427823;

			// aapt resource value: 0x7f0b0143
			public const int buttons = 2131427651;

			// aapt resource value: 0x7f0b0048
			public const int buyButton = 2131427400;

			// aapt resource value: 0x7f0b004c
			public const int buy_now = 2131427404;

			// aapt resource value: 0x7f0b004d
			public const int buy_with_google = 2131427405;

			// aapt resource value: 0x7f0b009a
			public const int cancelProgress = 2131427482;

			// aapt resource value: 0x7f0b0149
			public const int cancel_action = 2131427657;

			// aapt resource value: 0x7f0b0018
			public const int center = 2131427352;

			// aapt resource value: 0x7f0b0019
			public const int center_horizontal = 2131427353;

			// aapt resource value: 0x7f0b001a
			public const int center_vertical = 2131427354;

			// aapt resource value: 0x7f0b0122
			public const int change = 2131427618;

			// aapt resource value: 0x7f0b017c
			public const int chat = 2131427708;

			// aapt resource value: 0x7f0b0074
			public const int checkbox = 2131427444;

			// aapt resource value: 0x7f0b00cd
			public const int chevronRight = 2131427533;

			// aapt resource value: 0x7f0b00bd
			public const int choose_lang_hint = 2131427517;

			// aapt resource value: 0x7f0b00ba
			public const int choose_lang_root = 2131427514;

			// aapt resource value: 0x7f0b00bc
			public const int choose_lang_title = 2131427516;

			// aapt resource value: 0x7f0b014e
			public const int chronometer = 2131427662;

			// aapt resource value: 0x7f0b004f
			public const int classic = 2131427407;

			// aapt resource value: 0x7f0b00cf
			public const int clear_input = 2131427535;

			// aapt resource value: 0x7f0b0094
			public const int clickArea = 2131427476;

			// aapt resource value: 0x7f0b0021
			public const int clip_horizontal = 2131427361;

			// aapt resource value: 0x7f0b0022
			public const int clip_vertical = 2131427362;

			// aapt resource value: 0x7f0b003a
			public const int collapseActionView = 2131427386;

			// aapt resource value: 0x7f0b00b4
			public const int collapse_button = 2131427508;

			// aapt resource value: 0x7f0b00b5
			public const int collapse_button_image = 2131427509;

			// aapt resource value: 0x7f0b017a
			public const int company = 2131427706;

			// aapt resource value: 0x7f0b01d4
			public const int companyTextView = 2131427796;

			// aapt resource value: 0x7f0b01a2
			public const int conference_icon = 2131427746;

			// aapt resource value: 0x7f0b016a
			public const int conference_toolbar = 2131427690;

			// aapt resource value: 0x7f0b0178
			public const int contactCityTextView = 2131427704;

			// aapt resource value: 0x7f0b0177
			public const int contactNameTextView = 2131427703;

			// aapt resource value: 0x7f0b0176
			public const int contactPictureImageView = 2131427702;

			// aapt resource value: 0x7f0b00ea
			public const int contact_info_icon = 2131427562;

			// aapt resource value: 0x7f0b016b
			public const int content = 2131427691;

			// aapt resource value: 0x7f0b01f8
			public const int contentFrame = 2131427832;

			// aapt resource value: 0x7f0b006c
			public const int contentPanel = 2131427436;

			// aapt resource value: 0x7f0b01b8
			public const int content_comment = 2131427768;

			// aapt resource value: 0x7f0b01b7
			public const int content_comment_layout = 2131427767;

			// aapt resource value: 0x7f0b009d
			public const int content_info = 2131427485;

			// aapt resource value: 0x7f0b00ce
			public const int content_info_edit_text = 2131427534;

			// aapt resource value: 0x7f0b00c6
			public const int content_info_text = 2131427526;

			// aapt resource value: 0x7f0b009c
			public const int content_root = 2131427484;

			// aapt resource value: 0x7f0b009e
			public const int content_selected_image = 2131427486;

			// aapt resource value: 0x7f0b00e9
			public const int continue_textView = 2131427561;

			// aapt resource value: 0x7f0b00fa
			public const int csat_dislike_msg = 2131427578;

			// aapt resource value: 0x7f0b00fb
			public const int csat_like_msg = 2131427579;

			// aapt resource value: 0x7f0b00f9
			public const int csat_message = 2131427577;

			// aapt resource value: 0x7f0b0104
			public const int csat_view_stub = 2131427588;

			// aapt resource value: 0x7f0b0072
			public const int custom = 2131427442;

			// aapt resource value: 0x7f0b0071
			public const int customPanel = 2131427441;

			// aapt resource value: 0x7f0b01f5
			public const int dash = 2131427829;

			// aapt resource value: 0x7f0b01dc
			public const int day_of_month = 2131427804;

			// aapt resource value: 0x7f0b01dd
			public const int day_of_week = 2131427805;

			// aapt resource value: 0x7f0b01db
			public const int days = 2131427803;

			// aapt resource value: 0x7f0b007a
			public const int decor_content_parent = 2131427450;

			// aapt resource value: 0x7f0b0064
			public const int default_activity_button = 2131427428;

			// aapt resource value: 0x7f0b013e
			public const int default_control_frame = 2131427646;

			// aapt resource value: 0x7f0b00a7
			public const int deny_button = 2131427495;

			// aapt resource value: 0x7f0b00a8
			public const int deny_button_title = 2131427496;

			// aapt resource value: 0x7f0b00e8
			public const int descriprion = 2131427560;

			// aapt resource value: 0x7f0b01a4
			public const int description = 2131427748;

			// aapt resource value: 0x7f0b01a5
			public const int description_space = 2131427749;

			// aapt resource value: 0x7f0b00d1
			public const int design_bottom_sheet = 2131427537;

			// aapt resource value: 0x7f0b00d8
			public const int design_menu_item_action_area = 2131427544;

			// aapt resource value: 0x7f0b00d7
			public const int design_menu_item_action_area_stub = 2131427543;

			// aapt resource value: 0x7f0b00d6
			public const int design_menu_item_text = 2131427542;

			// aapt resource value: 0x7f0b00d5
			public const int design_navigation_view = 2131427541;

			// aapt resource value: 0x7f0b01a3
			public const int details_container = 2131427747;

			// aapt resource value: 0x7f0b00db
			public const int devider = 2131427547;

			// aapt resource value: 0x7f0b00be
			public const int dialog_content = 2131427518;

			// aapt resource value: 0x7f0b002b
			public const int disableHome = 2131427371;

			// aapt resource value: 0x7f0b0144
			public const int disconnect = 2131427652;

			// aapt resource value: 0x7f0b00f8
			public const int divider = 2131427576;

			// aapt resource value: 0x7f0b0096
			public const int docName = 2131427478;

			// aapt resource value: 0x7f0b00d9
			public const int documentIcon = 2131427545;

			// aapt resource value: 0x7f0b004e
			public const int donate_with_google = 2131427406;

			// aapt resource value: 0x7f0b0167
			public const int drawer_layout = 2131427687;

			// aapt resource value: 0x7f0b0155
			public const int dummy = 2131427669;

			// aapt resource value: 0x7f0b01b9
			public const int editName = 2131427769;

			// aapt resource value: 0x7f0b0188
			public const int editQuestion = 2131427720;

			// aapt resource value: 0x7f0b007e
			public const int edit_query = 2131427454;

			// aapt resource value: 0x7f0b017e
			public const int email = 2131427710;

			// aapt resource value: 0x7f0b01b0
			public const int email_input = 2131427760;

			// aapt resource value: 0x7f0b0181
			public const int emptyView = 2131427713;

			// aapt resource value: 0x7f0b001b
			public const int end = 2131427355;

			// aapt resource value: 0x7f0b0151
			public const int end_padder = 2131427665;

			// aapt resource value: 0x7f0b01f6
			public const int end_time = 2131427830;

			// aapt resource value: 0x7f0b000f
			public const int enterAlways = 2131427343;

			// aapt resource value: 0x7f0b0010
			public const int enterAlwaysCollapsed = 2131427344;

			// aapt resource value: 0x7f0b00dc
			public const int eventIconTextView = 2131427548;

			// aapt resource value: 0x7f0b01ca
			public const int eventTimeTextView = 2131427786;

			// aapt resource value: 0x7f0b00dd
			public const int eventTitleTextView = 2131427549;

			// aapt resource value: 0x7f0b0011
			public const int exitUntilCollapsed = 2131427345;

			// aapt resource value: 0x7f0b0063
			public const int expand_activities_button = 2131427427;

			// aapt resource value: 0x7f0b00a2
			public const int expandable_part = 2131427490;

			// aapt resource value: 0x7f0b0073
			public const int expanded_menu = 2131427443;

			// aapt resource value: 0x7f0b009b
			public const int extensionTextView = 2131427483;

			// aapt resource value: 0x7f0b01e8
			public const int fav_container = 2131427816;

			// aapt resource value: 0x7f0b00e5
			public const int favorite_list_section_title = 2131427557;

			// aapt resource value: 0x7f0b018a
			public const int favorites_list = 2131427722;

			// aapt resource value: 0x7f0b00da
			public const int fileSize = 2131427546;

			// aapt resource value: 0x7f0b0109
			public const int file_details = 2131427593;

			// aapt resource value: 0x7f0b010a
			public const int file_info = 2131427594;

			// aapt resource value: 0x7f0b0023
			public const int fill = 2131427363;

			// aapt resource value: 0x7f0b0024
			public const int fill_horizontal = 2131427364;

			// aapt resource value: 0x7f0b001c
			public const int fill_vertical = 2131427356;

			// aapt resource value: 0x7f0b00cc
			public const int firstLineTextView = 2131427532;

			// aapt resource value: 0x7f0b0027
			public const int @fixed = 2131427367;

			// aapt resource value: 0x7f0b019e
			public const int fl_image = 2131427742;

			// aapt resource value: 0x7f0b01a6
			public const int flexible_space = 2131427750;

			// aapt resource value: 0x7f0b0191
			public const int floor_switcher = 2131427729;

			// aapt resource value: 0x7f0b0165
			public const int focusChangeHack = 2131427685;

			// aapt resource value: 0x7f0b0184
			public const int fragment_content = 2131427716;

			// aapt resource value: 0x7f0b01d8
			public const int fullName = 2131427800;

			// aapt resource value: 0x7f0b0050
			public const int grayscale = 2131427408;

			// aapt resource value: 0x7f0b0174
			public const int header = 2131427700;

			// aapt resource value: 0x7f0b0175
			public const int headerBody = 2131427701;

			// aapt resource value: 0x7f0b01e5
			public const int highlight = 2131427813;

			// aapt resource value: 0x7f0b0043
			public const int holo_dark = 2131427395;

			// aapt resource value: 0x7f0b0044
			public const int holo_light = 2131427396;

			// aapt resource value: 0x7f0b0005
			public const int home = 2131427333;

			// aapt resource value: 0x7f0b002c
			public const int homeAsUp = 2131427372;

			// aapt resource value: 0x7f0b0120
			public const int horizontal_divider = 2131427616;

			// aapt resource value: 0x7f0b01fa
			public const int hs__action_add_conversation = 2131427834;

			// aapt resource value: 0x7f0b01fc
			public const int hs__action_done = 2131427836;

			// aapt resource value: 0x7f0b0116
			public const int hs__action_faq_helpful = 2131427606;

			// aapt resource value: 0x7f0b0117
			public const int hs__action_faq_unhelpful = 2131427607;

			// aapt resource value: 0x7f0b01fd
			public const int hs__action_report_issue = 2131427837;

			// aapt resource value: 0x7f0b01fb
			public const int hs__action_search = 2131427835;

			// aapt resource value: 0x7f0b00ed
			public const int hs__actionbar_compat = 2131427565;

			// aapt resource value: 0x7f0b00ef
			public const int hs__actionbar_compat_home = 2131427567;

			// aapt resource value: 0x7f0b000d
			public const int hs__actionbar_compat_item_refresh_progress = 2131427341;

			// aapt resource value: 0x7f0b000e
			public const int hs__actionbar_compat_title = 2131427342;

			// aapt resource value: 0x7f0b00ee
			public const int hs__actionbar_compat_up = 2131427566;

			// aapt resource value: 0x7f0b01f9
			public const int hs__attach_screenshot = 2131427833;

			// aapt resource value: 0x7f0b0101
			public const int hs__confirmation = 2131427585;

			// aapt resource value: 0x7f0b0115
			public const int hs__contactUsContainer = 2131427605;

			// aapt resource value: 0x7f0b011a
			public const int hs__contact_us_btn = 2131427610;

			// aapt resource value: 0x7f0b010d
			public const int hs__conversationDetail = 2131427597;

			// aapt resource value: 0x7f0b00f0
			public const int hs__conversation_icon = 2131427568;

			// aapt resource value: 0x7f0b011c
			public const int hs__customViewContainer = 2131427612;

			// aapt resource value: 0x7f0b0110
			public const int hs__email = 2131427600;

			// aapt resource value: 0x7f0b00fd
			public const int hs__faqs_fragment = 2131427581;

			// aapt resource value: 0x7f0b00f3
			public const int hs__fragment_holder = 2131427571;

			// aapt resource value: 0x7f0b012e
			public const int hs__fullscreen_custom_content = 2131427630;

			// aapt resource value: 0x7f0b011b
			public const int hs__helpful_text = 2131427611;

			// aapt resource value: 0x7f0b00fe
			public const int hs__telmeriaActivityFooter = 2131427582;

			// aapt resource value: 0x7f0b0107
			public const int hs__messageText = 2131427591;

			// aapt resource value: 0x7f0b0100
			public const int hs__messagesList = 2131427584;

			// aapt resource value: 0x7f0b00f4
			public const int hs__newConversationFooter = 2131427572;

			// aapt resource value: 0x7f0b0102
			public const int hs__new_conversation = 2131427586;

			// aapt resource value: 0x7f0b0105
			public const int hs__new_conversation_btn = 2131427589;

			// aapt resource value: 0x7f0b00f1
			public const int hs__notification_badge = 2131427569;

			// aapt resource value: 0x7f0b011e
			public const int hs__pager_tab_strip = 2131427614;

			// aapt resource value: 0x7f0b0118
			public const int hs__question = 2131427608;

			// aapt resource value: 0x7f0b0113
			public const int hs__questionContent = 2131427603;

			// aapt resource value: 0x7f0b0111
			public const int hs__question_container = 2131427601;

			// aapt resource value: 0x7f0b0112
			public const int hs__question_fragment = 2131427602;

			// aapt resource value: 0x7f0b00f2
			public const int hs__root = 2131427570;

			// aapt resource value: 0x7f0b010e
			public const int hs__screenshot = 2131427598;

			// aapt resource value: 0x7f0b0125
			public const int hs__searchResultActivity = 2131427621;

			// aapt resource value: 0x7f0b012c
			public const int hs__search_button = 2131427628;

			// aapt resource value: 0x7f0b012a
			public const int hs__search_query = 2131427626;

			// aapt resource value: 0x7f0b012b
			public const int hs__search_query_clear = 2131427627;

			// aapt resource value: 0x7f0b0128
			public const int hs__sectionContainer = 2131427624;

			// aapt resource value: 0x7f0b0129
			public const int hs__sectionFooter = 2131427625;

			// aapt resource value: 0x7f0b011d
			public const int hs__sections_pager = 2131427613;

			// aapt resource value: 0x7f0b0108
			public const int hs__sendMessageBtn = 2131427592;

			// aapt resource value: 0x7f0b0119
			public const int hs__unhelpful_text = 2131427609;

			// aapt resource value: 0x7f0b010f
			public const int hs__username = 2131427599;

			// aapt resource value: 0x7f0b0114
			public const int hs__webViewParent = 2131427604;

			// aapt resource value: 0x7f0b012f
			public const int hs__webview_main_content = 2131427631;

			// aapt resource value: 0x7f0b0154
			public const int html_content = 2131427668;

			// aapt resource value: 0x7f0b0040
			public const int hybrid = 2131427392;

			// aapt resource value: 0x7f0b0057
			public const int icon = 2131427415;

			// aapt resource value: 0x7f0b00cb
			public const int iconImageView = 2131427531;

			// aapt resource value: 0x7f0b0131
			public const int icon_background = 2131427633;

			// aapt resource value: 0x7f0b003b
			public const int ifRoom = 2131427387;

			// aapt resource value: 0x7f0b0058
			public const int image = 2131427416;

			// aapt resource value: 0x7f0b0190
			public const int image_holder = 2131427728;

			// aapt resource value: 0x7f0b0134
			public const int image_stub = 2131427636;

			// aapt resource value: 0x7f0b01f0
			public const int imageview = 2131427824;

			// aapt resource value: 0x7f0b00e2
			public const int img_like = 2131427554;

			// aapt resource value: 0x7f0b018c
			public const int indicator = 2131427724;

			// aapt resource value: 0x7f0b00eb
			public const int info = 2131427563;

			// aapt resource value: 0x7f0b01b5
			public const int info_container = 2131427765;

			// aapt resource value: 0x7f0b0163
			public const int input = 2131427683;

			// aapt resource value: 0x7f0b0162
			public const int input_area = 2131427682;

			// aapt resource value: 0x7f0b0186
			public const int input_question_area = 2131427718;

			// aapt resource value: 0x7f0b000a
			public const int item_touch_helper_previous_elevation = 2131427338;

			// aapt resource value: 0x7f0b0130
			public const int label = 2131427632;

			// aapt resource value: 0x7f0b00c0
			public const int languages = 2131427520;

			// aapt resource value: 0x7f0b00bf
			public const int languages_scroll_view = 2131427519;

			// aapt resource value: 0x7f0b00a1
			public const int last_message = 2131427489;

			// aapt resource value: 0x7f0b00a0
			public const int last_message_time = 2131427488;

			// aapt resource value: 0x7f0b015b
			public const int last_opened = 2131427675;

			// aapt resource value: 0x7f0b001d
			public const int left = 2131427357;

			// aapt resource value: 0x7f0b01e3
			public const int leftBorder = 2131427811;

			// aapt resource value: 0x7f0b00f6
			public const int like_status = 2131427574;

			// aapt resource value: 0x7f0b014d
			public const int line1 = 2131427661;

			// aapt resource value: 0x7f0b0150
			public const int line3 = 2131427664;

			// aapt resource value: 0x7f0b008b
			public const int linearlayout_reportrating_root = 2131427467;

			// aapt resource value: 0x7f0b0160
			public const int list = 2131427680;

			// aapt resource value: 0x7f0b0029
			public const int listMode = 2131427369;

			// aapt resource value: 0x7f0b015d
			public const int list_container = 2131427677;

			// aapt resource value: 0x7f0b0187
			public const int list_header_container = 2131427719;

			// aapt resource value: 0x7f0b0065
			public const int list_item = 2131427429;

			// aapt resource value: 0x7f0b019f
			public const int ll_above_photo = 2131427743;

			// aapt resource value: 0x7f0b015f
			public const int loading_indicator = 2131427679;

			// aapt resource value: 0x7f0b0185
			public const int loading_progress_bar = 2131427717;

			// aapt resource value: 0x7f0b01c0
			public const int locationsLinearLayout = 2131427776;

			// aapt resource value: 0x7f0b01f2
			public const int login_button = 2131427826;

			// aapt resource value: 0x7f0b0093
			public const int logo = 2131427475;

			// aapt resource value: 0x7f0b0135
			public const int logoImageView = 2131427637;

			// aapt resource value: 0x7f0b0156
			public const int logo_space = 2131427670;

			// aapt resource value: 0x7f0b0193
			public const int map = 2131427731;

			// aapt resource value: 0x7f0b004a
			public const int match_parent = 2131427402;

			// aapt resource value: 0x7f0b014b
			public const int media_actions = 2131427659;

			// aapt resource value: 0x7f0b013d
			public const int media_route_control_frame = 2131427645;

			// aapt resource value: 0x7f0b0139
			public const int media_route_list = 2131427641;

			// aapt resource value: 0x7f0b01eb
			public const int meeting = 2131427819;

			// aapt resource value: 0x7f0b0166
			public const int menuRoot = 2131427686;

			// aapt resource value: 0x7f0b0137
			public const int menu_icon = 2131427639;

			// aapt resource value: 0x7f0b0136
			public const int menu_item_root = 2131427638;

			// aapt resource value: 0x7f0b0169
			public const int menu_items_list = 2131427689;

			// aapt resource value: 0x7f0b0138
			public const int menu_title = 2131427640;

			// aapt resource value: 0x7f0b0095
			public const int message = 2131427477;

			// aapt resource value: 0x7f0b0038
			public const int middle = 2131427384;

			// aapt resource value: 0x7f0b0025
			public const int mini = 2131427365;

			// aapt resource value: 0x7f0b0051
			public const int monochrome = 2131427409;

			// aapt resource value: 0x7f0b0032
			public const int multiply = 2131427378;

			// aapt resource value: 0x7f0b01d6
			public const int name = 2131427798;

			// aapt resource value: 0x7f0b01d3
			public const int nameTextView = 2131427795;

			// aapt resource value: 0x7f0b015c
			public const int navigation_header = 2131427676;

			// aapt resource value: 0x7f0b00d4
			public const int navigation_header_container = 2131427540;

			// aapt resource value: 0x7f0b00b6
			public const int navigation_header_shadow = 2131427510;

			// aapt resource value: 0x7f0b00b3
			public const int navigation_right_button = 2131427507;

			// aapt resource value: 0x7f0b00af
			public const int navigation_title = 2131427503;

			// aapt resource value: 0x7f0b00b2
			public const int navigation_title_placeholder = 2131427506;

			// aapt resource value: 0x7f0b0172
			public const int networkErrorImage = 2131427698;

			// aapt resource value: 0x7f0b0171
			public const int networkErrorLayout = 2131427697;

			// aapt resource value: 0x7f0b003c
			public const int never = 2131427388;

			// aapt resource value: 0x7f0b01b4
			public const int next_button = 2131427764;

			// aapt resource value: 0x7f0b00c2
			public const int nobelButton = 2131427522;

			// aapt resource value: 0x7f0b0014
			public const int none = 2131427348;

			// aapt resource value: 0x7f0b0026
			public const int normal = 2131427366;

			// aapt resource value: 0x7f0b019c
			public const int observable_sv = 2131427740;

			// aapt resource value: 0x7f0b015a
			public const int option_separator = 2131427674;

			// aapt resource value: 0x7f0b00fc
			public const int option_text = 2131427580;

			// aapt resource value: 0x7f0b018b
			public const int pager = 2131427723;

			// aapt resource value: 0x7f0b0015
			public const int parallax = 2131427349;

			// aapt resource value: 0x7f0b0068
			public const int parentPanel = 2131427432;

			// aapt resource value: 0x7f0b00b8
			public const int pendingProgressBar = 2131427512;

			// aapt resource value: 0x7f0b017d
			public const int phone = 2131427709;

			// aapt resource value: 0x7f0b0016
			public const int pin = 2131427350;

			// aapt resource value: 0x7f0b0157
			public const int pin_container = 2131427671;

			// aapt resource value: 0x7f0b0158
			public const int pin_edit_text = 2131427672;

			// aapt resource value: 0x7f0b00c9
			public const int placeTextView = 2131427529;

			// aapt resource value: 0x7f0b0140
			public const int play_pause = 2131427648;

			// aapt resource value: 0x7f0b017b
			public const int position = 2131427707;

			// aapt resource value: 0x7f0b0199
			public const int privacy_link_container = 2131427737;

			// aapt resource value: 0x7f0b019a
			public const int privacy_policy = 2131427738;

			// aapt resource value: 0x7f0b0045
			public const int production = 2131427397;

			// aapt resource value: 0x7f0b0098
			public const int progress = 2131427480;

			// aapt resource value: 0x7f0b01b3
			public const int progress_bar = 2131427763;

			// aapt resource value: 0x7f0b0006
			public const int progress_circular = 2131427334;

			// aapt resource value: 0x7f0b0007
			public const int progress_horizontal = 2131427335;

			// aapt resource value: 0x7f0b012d
			public const int progress_indicator = 2131427629;

			// aapt resource value: 0x7f0b01c5
			public const int pull_to_refresh_image = 2131427781;

			// aapt resource value: 0x7f0b01c8
			public const int pull_to_refresh_layout = 2131427784;

			// aapt resource value: 0x7f0b01c4
			public const int pull_to_refresh_progress = 2131427780;

			// aapt resource value: 0x7f0b01c7
			public const int pull_to_refresh_text = 2131427783;

			// aapt resource value: 0x7f0b01c6
			public const int pull_to_refresh_updated_at = 2131427782;

			// aapt resource value: 0x7f0b00df
			public const int question = 2131427551;

			// aapt resource value: 0x7f0b0076
			public const int radio = 2131427446;

			// aapt resource value: 0x7f0b01aa
			public const int rateContainer = 2131427754;

			// aapt resource value: 0x7f0b008d
			public const int rate_button_1 = 2131427469;

			// aapt resource value: 0x7f0b008e
			public const int rate_button_2 = 2131427470;

			// aapt resource value: 0x7f0b008f
			public const int rate_button_3 = 2131427471;

			// aapt resource value: 0x7f0b0090
			public const int rate_button_4 = 2131427472;

			// aapt resource value: 0x7f0b0091
			public const int rate_button_5 = 2131427473;

			// aapt resource value: 0x7f0b008c
			public const int rate_buttons_container = 2131427468;

			// aapt resource value: 0x7f0b00f5
			public const int ratingBar = 2131427573;

			// aapt resource value: 0x7f0b01c9
			public const int refresh_lower_button = 2131427785;

			// aapt resource value: 0x7f0b01c3
			public const int refresh_upper_button = 2131427779;

			// aapt resource value: 0x7f0b0106
			public const int relativeLayout1 = 2131427590;

			// aapt resource value: 0x7f0b01a9
			public const int reportImage = 2131427753;

			// aapt resource value: 0x7f0b0124
			public const int report_issue = 2131427620;

			// aapt resource value: 0x7f0b01f7
			public const int reprtTitle = 2131427831;

			// aapt resource value: 0x7f0b00b9
			public const int retryButton = 2131427513;

			// aapt resource value: 0x7f0b001e
			public const int right = 2131427358;

			// aapt resource value: 0x7f0b01e4
			public const int rightBorder = 2131427812;

			// aapt resource value: 0x7f0b0097
			public const int rightContainer = 2131427479;

			// aapt resource value: 0x7f0b00c3
			public const int root = 2131427523;

			// aapt resource value: 0x7f0b013b
			public const int route_name = 2131427643;

			// aapt resource value: 0x7f0b018f
			public const int row_call = 2131427727;

			// aapt resource value: 0x7f0b018e
			public const int row_conversation = 2131427726;

			// aapt resource value: 0x7f0b018d
			public const int row_faq = 2131427725;

			// aapt resource value: 0x7f0b0046
			public const int sandbox = 2131427398;

			// aapt resource value: 0x7f0b0041
			public const int satellite = 2131427393;

			// aapt resource value: 0x7f0b01bf
			public const int schedule_locations = 2131427775;

			// aapt resource value: 0x7f0b01be
			public const int schedule_view = 2131427774;

			// aapt resource value: 0x7f0b0033
			public const int screen = 2131427379;

			// aapt resource value: 0x7f0b011f
			public const int screenshotPreview = 2131427615;

			// aapt resource value: 0x7f0b0012
			public const int scroll = 2131427346;

			// aapt resource value: 0x7f0b0070
			public const int scrollIndicatorDown = 2131427440;

			// aapt resource value: 0x7f0b006d
			public const int scrollIndicatorUp = 2131427437;

			// aapt resource value: 0x7f0b006e
			public const int scrollView = 2131427438;

			// aapt resource value: 0x7f0b019d
			public const int scroll_view_child = 2131427741;

			// aapt resource value: 0x7f0b0028
			public const int scrollable = 2131427368;

			// aapt resource value: 0x7f0b0182
			public const int search = 2131427714;

			// aapt resource value: 0x7f0b0080
			public const int search_badge = 2131427456;

			// aapt resource value: 0x7f0b007f
			public const int search_bar = 2131427455;

			// aapt resource value: 0x7f0b0081
			public const int search_button = 2131427457;

			// aapt resource value: 0x7f0b0086
			public const int search_close_btn = 2131427462;

			// aapt resource value: 0x7f0b0082
			public const int search_edit_frame = 2131427458;

			// aapt resource value: 0x7f0b0088
			public const int search_go_btn = 2131427464;

			// aapt resource value: 0x7f0b0083
			public const int search_mag_icon = 2131427459;

			// aapt resource value: 0x7f0b0084
			public const int search_plate = 2131427460;

			// aapt resource value: 0x7f0b0127
			public const int search_result_message = 2131427623;

			// aapt resource value: 0x7f0b0085
			public const int search_src_text = 2131427461;

			// aapt resource value: 0x7f0b0089
			public const int search_voice_btn = 2131427465;

			// aapt resource value: 0x7f0b0054
			public const int segmented = 2131427412;

			// aapt resource value: 0x7f0b008a
			public const int select_dialog_listview = 2131427466;

			// aapt resource value: 0x7f0b0049
			public const int selectionDetails = 2131427401;

			// aapt resource value: 0x7f0b0123
			public const int send = 2131427619;

			// aapt resource value: 0x7f0b0126
			public const int send_anyway_button = 2131427622;

			// aapt resource value: 0x7f0b01b2
			public const int send_image_view = 2131427762;

			// aapt resource value: 0x7f0b01af
			public const int send_layout = 2131427759;

			// aapt resource value: 0x7f0b01b1
			public const int send_title = 2131427761;

			// aapt resource value: 0x7f0b0161
			public const int separator = 2131427681;

			// aapt resource value: 0x7f0b017f
			public const int sessionList = 2131427711;

			// aapt resource value: 0x7f0b013c
			public const int settings = 2131427644;

			// aapt resource value: 0x7f0b0183
			public const int shadow_view = 2131427715;

			// aapt resource value: 0x7f0b0075
			public const int shortcut = 2131427445;

			// aapt resource value: 0x7f0b002d
			public const int showCustom = 2131427373;

			// aapt resource value: 0x7f0b002e
			public const int showHome = 2131427374;

			// aapt resource value: 0x7f0b002f
			public const int showTitle = 2131427375;

			// aapt resource value: 0x7f0b01ba
			public const int signUp = 2131427770;

			// aapt resource value: 0x7f0b00e7
			public const int slider_scroll = 2131427559;

			// aapt resource value: 0x7f0b00e6
			public const int slider_text_gradient = 2131427558;

			// aapt resource value: 0x7f0b00d3
			public const int snackbar_action = 2131427539;

			// aapt resource value: 0x7f0b00d2
			public const int snackbar_text = 2131427538;

			// aapt resource value: 0x7f0b0013
			public const int snap = 2131427347;

			// aapt resource value: 0x7f0b0067
			public const int spacer = 2131427431;

			// aapt resource value: 0x7f0b01d5
			public const int speakerImage = 2131427797;

			// aapt resource value: 0x7f0b01d2
			public const int speakerImageView = 2131427794;

			// aapt resource value: 0x7f0b01cc
			public const int speakerItem1 = 2131427788;

			// aapt resource value: 0x7f0b01cd
			public const int speakerItem2 = 2131427789;

			// aapt resource value: 0x7f0b01ce
			public const int speakerItem3 = 2131427790;

			// aapt resource value: 0x7f0b01cf
			public const int speakerItem4 = 2131427791;

			// aapt resource value: 0x7f0b01d0
			public const int speakerItem5 = 2131427792;

			// aapt resource value: 0x7f0b01ea
			public const int speaker_company = 2131427818;

			// aapt resource value: 0x7f0b0173
			public const int speaker_content_scroll_view = 2131427699;

			// aapt resource value: 0x7f0b01e9
			public const int speaker_fullName = 2131427817;

			// aapt resource value: 0x7f0b01d7
			public const int speaker_image = 2131427799;

			// aapt resource value: 0x7f0b01ec
			public const int speaker_position = 2131427820;

			// aapt resource value: 0x7f0b00e4
			public const int speakers = 2131427556;

			// aapt resource value: 0x7f0b01cb
			public const int speakersLayout = 2131427787;

			// aapt resource value: 0x7f0b0008
			public const int split_action_bar = 2131427336;

			// aapt resource value: 0x7f0b0034
			public const int src_atop = 2131427380;

			// aapt resource value: 0x7f0b0035
			public const int src_in = 2131427381;

			// aapt resource value: 0x7f0b0036
			public const int src_over = 2131427382;

			// aapt resource value: 0x7f0b01d1
			public const int starImageView = 2131427793;

			// aapt resource value: 0x7f0b001f
			public const int start = 2131427359;

			// aapt resource value: 0x7f0b01f4
			public const int start_time = 2131427828;

			// aapt resource value: 0x7f0b00c5
			public const int statusTextView = 2131427525;

			// aapt resource value: 0x7f0b014a
			public const int status_bar_latest_event_content = 2131427658;

			// aapt resource value: 0x7f0b0145
			public const int stop = 2131427653;

			// aapt resource value: 0x7f0b0047
			public const int strict_sandbox = 2131427399;

			// aapt resource value: 0x7f0b00c1
			public const int submit = 2131427521;

			// aapt resource value: 0x7f0b0087
			public const int submit_area = 2131427463;

			// aapt resource value: 0x7f0b0142
			public const int subtitle = 2131427650;

			// aapt resource value: 0x7f0b002a
			public const int tabMode = 2131427370;

			// aapt resource value: 0x7f0b0146
			public const int tab_icon = 2131427654;

			// aapt resource value: 0x7f0b0195
			public const int tab_layout = 2131427733;

			// aapt resource value: 0x7f0b0147
			public const int tab_name = 2131427655;

			// aapt resource value: 0x7f0b0055
			public const int tabbed = 2131427413;

			// aapt resource value: 0x7f0b0042
			public const int terrain = 2131427394;

			// aapt resource value: 0x7f0b0059
			public const int text = 2131427417;

			// aapt resource value: 0x7f0b014f
			public const int text2 = 2131427663;

			// aapt resource value: 0x7f0b006f
			public const int textSpacerNoButtons = 2131427439;

			// aapt resource value: 0x7f0b0103
			public const int textView1 = 2131427587;

			// aapt resource value: 0x7f0b01f3
			public const int text_block = 2131427827;

			// aapt resource value: 0x7f0b00bb
			public const int text_container = 2131427515;

			// aapt resource value: 0x7f0b0180
			public const int text_description = 2131427712;

			// aapt resource value: 0x7f0b01a8
			public const int text_info = 2131427752;

			// aapt resource value: 0x7f0b01bd
			public const int text_last_opened = 2131427773;

			// aapt resource value: 0x7f0b0133
			public const int text_stub = 2131427635;

			// aapt resource value: 0x7f0b01bc
			public const int text_user_policy = 2131427772;

			// aapt resource value: 0x7f0b0141
			public const int text_wrapper = 2131427649;

			// aapt resource value: 0x7f0b01f1
			public const int textview_message = 2131427825;

			// aapt resource value: 0x7f0b00de
			public const int time = 2131427550;

			// aapt resource value: 0x7f0b00c8
			public const int timeTextView = 2131427528;

			// aapt resource value: 0x7f0b00b7
			public const int timestamp = 2131427511;

			// aapt resource value: 0x7f0b0056
			public const int title = 2131427414;

			// aapt resource value: 0x7f0b00ca
			public const int titleTextView = 2131427530;

			// aapt resource value: 0x7f0b013a
			public const int title_bar = 2131427642;

			// aapt resource value: 0x7f0b01a0
			public const int title_layout = 2131427744;

			// aapt resource value: 0x7f0b006a
			public const int title_template = 2131427434;

			// aapt resource value: 0x7f0b019b
			public const int toolbar = 2131427739;

			// aapt resource value: 0x7f0b01da
			public const int toolbar_bottom = 2131427802;

			// aapt resource value: 0x7f0b01e1
			public const int toolbar_placeholder = 2131427809;

			// aapt resource value: 0x7f0b01ee
			public const int toolbar_shadow = 2131427822;

			// aapt resource value: 0x7f0b01ed
			public const int toolbar_view = 2131427821;

			// aapt resource value: 0x7f0b0020
			public const int top = 2131427360;

			// aapt resource value: 0x7f0b01e2
			public const int topBorder = 2131427810;

			// aapt resource value: 0x7f0b005d
			public const int topLeft = 2131427421;

			// aapt resource value: 0x7f0b0069
			public const int topPanel = 2131427433;

			// aapt resource value: 0x7f0b005e
			public const int topRight = 2131427422;

			// aapt resource value: 0x7f0b00a3
			public const int top_part = 2131427491;

			// aapt resource value: 0x7f0b00d0
			public const int touch_outside = 2131427536;

			// aapt resource value: 0x7f0b0052
			public const int triangle = 2131427410;

			// aapt resource value: 0x7f0b00e1
			public const int txt_like = 2131427553;

			// aapt resource value: 0x7f0b0053
			public const int underline = 2131427411;

			// aapt resource value: 0x7f0b01c1
			public const int universalWebView = 2131427777;

			// aapt resource value: 0x7f0b0009
			public const int up = 2131427337;

			// aapt resource value: 0x7f0b0030
			public const int useLogo = 2131427376;

			// aapt resource value: 0x7f0b0196
			public const int user_info = 2131427734;

			// aapt resource value: 0x7f0b0197
			public const int user_info_content = 2131427735;

			// aapt resource value: 0x7f0b00ff
			public const int user_message = 2131427583;

			// aapt resource value: 0x7f0b00a5
			public const int user_name_placeholder = 2131427493;

			// aapt resource value: 0x7f0b00a6
			public const int user_position = 2131427494;

			// aapt resource value: 0x7f0b009f
			public const int username = 2131427487;

			// aapt resource value: 0x7f0b00ae
			public const int userpic = 2131427502;

			// aapt resource value: 0x7f0b0198
			public const int userpic_container = 2131427736;

			// aapt resource value: 0x7f0b00a4
			public const int userpic_placeholder = 2131427492;

			// aapt resource value: 0x7f0b0000
			public const int view_offset_helper = 2131427328;

			// aapt resource value: 0x7f0b0194
			public const int view_pager = 2131427732;

			// aapt resource value: 0x7f0b0192
			public const int webViewErrorPlaceholder = 2131427730;

			// aapt resource value: 0x7f0b015e
			public const int welcome_view = 2131427678;

			// aapt resource value: 0x7f0b01c2
			public const int whats_on_list = 2131427778;

			// aapt resource value: 0x7f0b00ad
			public const int white_background = 2131427501;

			// aapt resource value: 0x7f0b003d
			public const int withText = 2131427389;

			// aapt resource value: 0x7f0b0031
			public const int wrap_content = 2131427377;
			
			// aapt resource value: 0x7f0b01ff
			public const int alert_title = 2131427839;
			
			// aapt resource value: 0x7f0b0200
			public const int appBarLayout = 2131427840;
			
			// aapt resource value: 0x7f0b0201
			public const int appLogoView = 2131427841;
			
			// aapt resource value: 0x7f0b0202
			public const int btn_scan_qr = 2131427842;
			
			// aapt resource value: 0x7f0b0203
			public const int btnMyQuestions = 2131427843;
			
			// aapt resource value: 0x7f0b0204
			public const int btnSelectLanguage = 2131427844;
			
			// aapt resource value: 0x7f0b0205
			public const int button_like = 2131427845;
			
			// aapt resource value: 0x7f0b0206
			public const int button_options = 2131427846;
			
			// aapt resource value: 0x7f0b0207
			public const int buttonSendForm = 2131427847;
			
			// aapt resource value: 0x7f0b0208
			public const int call_row = 2131427848;
			
			// aapt resource value: 0x7f0b0209
			public const int chat_dialog = 2131427849;
			
			// aapt resource value: 0x7f0b020a
			public const int chat_dialog_layout = 2131427850;
			
			// aapt resource value: 0x7f0b020b
			public const int choose_language_root = 2131427851;
			
			// aapt resource value: 0x7f0b020c
			public const int circle = 2131427852;
			
			// aapt resource value: 0x7f0b020d
			public const int clearInputImageView = 2131427853;
			
			// aapt resource value: 0x7f0b020e
			public const int clickable_area = 2131427854;
			
			// aapt resource value: 0x7f0b020f
			public const int collapsingToolbarLayout = 2131427855;
			
			// aapt resource value: 0x7f0b0210
			public const int conferenceBackgroundView = 2131427856;
			
			// aapt resource value: 0x7f0b0211
			public const int conferences_list = 2131427857;
			
			// aapt resource value: 0x7f0b0212
			public const int connection_arrow = 2131427858;
			
			// aapt resource value: 0x7f0b0213
			public const int connection_status = 2131427859;
			
			// aapt resource value: 0x7f0b0214
			public const int connection_text = 2131427860;
			
			// aapt resource value: 0x7f0b0215
			public const int contact_text_view = 2131427861;
			
			// aapt resource value: 0x7f0b0216
			public const int contactInfoTextEdit = 2131427862;
			
			// aapt resource value: 0x7f0b0217
			public const int contacts_info = 2131427863;
			
			// aapt resource value: 0x7f0b0218
			public const int container = 2131427864;
			
			// aapt resource value: 0x7f0b0219
			public const int content_frame = 2131427865;
			
			// aapt resource value: 0x7f0b021a
			public const int content_web_view = 2131427866;
			
			// aapt resource value: 0x7f0b021b
			public const int continue_reading_text = 2131427867;
			
			// aapt resource value: 0x7f0b021c
			public const int conversation_row = 2131427868;
			
			// aapt resource value: 0x7f0b021d
			public const int descriptionSpace = 2131427869;
			
			// aapt resource value: 0x7f0b021e
			public const int details = 2131427870;
			
			// aapt resource value: 0x7f0b021f
			public const int drawerLayout = 2131427871;
			
			// aapt resource value: 0x7f0b0220
			public const int dummyLayout = 2131427872;
			
			// aapt resource value: 0x7f0b0221
			public const int edit_pin = 2131427873;
			
			// aapt resource value: 0x7f0b0222
			public const int edit_question = 2131427874;
			
			// aapt resource value: 0x7f0b0223
			public const int editText = 2131427875;
			
			// aapt resource value: 0x7f0b0224
			public const int emailEditText = 2131427876;
			
			// aapt resource value: 0x7f0b0225
			public const int empty_view = 2131427877;
			
			// aapt resource value: 0x7f0b0226
			public const int errorView = 2131427878;
			
			// aapt resource value: 0x7f0b0227
			public const int EventView_ImageView = 2131427879;
			
			// aapt resource value: 0x7f0b0228
			public const int EventView_Title = 2131427880;
			
			// aapt resource value: 0x7f0b0229
			public const int faq_row = 2131427881;
			
			// aapt resource value: 0x7f0b022a
			public const int fl_content = 2131427882;
			
			// aapt resource value: 0x7f0b022b
			public const int footerImage = 2131427883;
			
			// aapt resource value: 0x7f0b022c
			public const int fragment_holder = 2131427884;
			
			// aapt resource value: 0x7f0b022d
			public const int fragment_whats_on_list_view_container_view = 2131427885;
			
			// aapt resource value: 0x7f0b022e
			public const int FragmentHostLayout = 2131427886;
			
			// aapt resource value: 0x7f0b022f
			public const int frame_container = 2131427887;
			
			// aapt resource value: 0x7f0b0230
			public const int frameLayout = 2131427888;
			
			// aapt resource value: 0x7f0b0231
			public const int fullNameTextView = 2131427889;
			
			// aapt resource value: 0x7f0b0232
			public const int gallery_item_desc_background = 2131427890;
			
			// aapt resource value: 0x7f0b0233
			public const int gallery_item_description = 2131427891;
			
			// aapt resource value: 0x7f0b0234
			public const int gallery_item_image = 2131427892;
			
			// aapt resource value: 0x7f0b0235
			public const int galleryPager = 2131427893;
			
			// aapt resource value: 0x7f0b0236
			public const int galleryPagerIndicator = 2131427894;
			
			// aapt resource value: 0x7f0b0237
			public const int gradient = 2131427895;
			
			// aapt resource value: 0x7f0b0238
			public const int gridArrowBottomView = 2131427896;
			
			// aapt resource value: 0x7f0b0239
			public const int gridArrowLeftView = 2131427897;
			
			// aapt resource value: 0x7f0b023a
			public const int gridArrowRigthView = 2131427898;
			
			// aapt resource value: 0x7f0b023b
			public const int gridRecicleView = 2131427899;
			
			// aapt resource value: 0x7f0b023c
			public const int header_body = 2131427900;
			
			// aapt resource value: 0x7f0b023d
			public const int horizontalScrollViewLocations = 2131427901;
			
			// aapt resource value: 0x7f0b023e
			public const int host_fragments_activity_placeholder = 2131427902;
			
			// aapt resource value: 0x7f0b023f
			public const int hyperlink_text = 2131427903;
			
			// aapt resource value: 0x7f0b0240
			public const int image_star = 2131427904;
			
			// aapt resource value: 0x7f0b0241
			public const int imageView2 = 2131427905;
			
			// aapt resource value: 0x7f0b0242
			public const int imageview_event_picture = 2131427906;
			
			// aapt resource value: 0x7f0b0243
			public const int info_icon_image_view = 2131427907;
			
			// aapt resource value: 0x7f0b0244
			public const int input_field = 2131427908;
			
			// aapt resource value: 0x7f0b0245
			public const int input_question_container = 2131427909;
			
			// aapt resource value: 0x7f0b0246
			public const int item_background = 2131427910;
			
			// aapt resource value: 0x7f0b0247
			public const int item_schedule_day_date = 2131427911;
			
			// aapt resource value: 0x7f0b0248
			public const int item_schedule_day_name = 2131427912;
			
			// aapt resource value: 0x7f0b0249
			public const int ivLanguage = 2131427913;
			
			// aapt resource value: 0x7f0b024a
			public const int js_open_past_conf = 2131427914;
			
			// aapt resource value: 0x7f0b024b
			public const int js_user_policy = 2131427915;
			
			// aapt resource value: 0x7f0b024c
			public const int list_events = 2131427916;
			
			// aapt resource value: 0x7f0b024d
			public const int list_view = 2131427917;
			
			// aapt resource value: 0x7f0b024e
			public const int logo_image = 2131427918;
			
			// aapt resource value: 0x7f0b024f
			public const int logoContainer = 2131427919;
			
			// aapt resource value: 0x7f0b0250
			public const int lst_documentlist = 2131427920;
			
			// aapt resource value: 0x7f0b0251
			public const int lvlanguages = 2131427921;
			
			// aapt resource value: 0x7f0b0252
			public const int main_activity_content = 2131427922;
			
			// aapt resource value: 0x7f0b0253
			public const int main_content = 2131427923;
			
			// aapt resource value: 0x7f0b0254
			public const int mainFragmentContainer = 2131427924;
			
			// aapt resource value: 0x7f0b0255
			public const int mainMenuContainer = 2131427925;
			
			// aapt resource value: 0x7f0b0256
			public const int map_marker_icon = 2131427926;
			
			// aapt resource value: 0x7f0b0257
			public const int map_marker_icon_background = 2131427927;
			
			// aapt resource value: 0x7f0b0258
			public const int map_marker_title = 2131427928;
			
			// aapt resource value: 0x7f0b0259
			public const int mol_back_button = 2131427929;
			
			// aapt resource value: 0x7f0b025a
			public const int mol_back_button_image = 2131427930;
			
			// aapt resource value: 0x7f0b025b
			public const int mol_chat_header = 2131427931;
			
			// aapt resource value: 0x7f0b025c
			public const int mol_collapse_button = 2131427932;
			
			// aapt resource value: 0x7f0b025d
			public const int mol_collapse_button_image = 2131427933;
			
			// aapt resource value: 0x7f0b025e
			public const int mol_profile_header_companion_image = 2131427934;
			
			// aapt resource value: 0x7f0b025f
			public const int mol_profile_header_companion_image_placeholder = 2131427935;
			
			// aapt resource value: 0x7f0b0260
			public const int mol_profile_header_companion_name = 2131427936;
			
			// aapt resource value: 0x7f0b0261
			public const int mol_profile_header_companion_name_placeholder = 2131427937;
			
			// aapt resource value: 0x7f0b0262
			public const int mol_profile_header_message_preview = 2131427938;
			
			// aapt resource value: 0x7f0b0263
			public const int mol_profile_header_right_button = 2131427939;
			
			// aapt resource value: 0x7f0b0264
			public const int mol_profile_header_shadow = 2131427940;
			
			// aapt resource value: 0x7f0b0265
			public const int mol_profile_header_white_background = 2131427941;
			
			// aapt resource value: 0x7f0b0266
			public const int myProfileUpdateTextView = 2131427942;
			
			// aapt resource value: 0x7f0b0267
			public const int navigation_drawer = 2131427943;
			
			// aapt resource value: 0x7f0b0268
			public const int navigation_menu_list = 2131427944;
			
			// aapt resource value: 0x7f0b0269
			public const int navigationHeader = 2131427945;
			
			// aapt resource value: 0x7f0b026a
			public const int network_error_image = 2131427946;
			
			// aapt resource value: 0x7f0b026b
			public const int open_in_google = 2131427947;
			
			// aapt resource value: 0x7f0b026c
			public const int phoneLayout = 2131427948;
			
			// aapt resource value: 0x7f0b026d
			public const int pinEditText = 2131427949;
			
			// aapt resource value: 0x7f0b026e
			public const int place_for_image = 2131427950;
			
			// aapt resource value: 0x7f0b026f
			public const int positionTextView = 2131427951;
			
			// aapt resource value: 0x7f0b0270
			public const int progress_document = 2131427952;
			
			// aapt resource value: 0x7f0b0271
			public const int progressBar = 2131427953;
			
			// aapt resource value: 0x7f0b0272
			public const int progressHorizontalLoadProgressBar = 2131427954;
			
			// aapt resource value: 0x7f0b0273
			public const int pullToRefreshList = 2131427955;
			
			// aapt resource value: 0x7f0b0274
			public const int rate_title_view = 2131427956;
			
			// aapt resource value: 0x7f0b0275
			public const int rate_wrapper = 2131427957;
			
			// aapt resource value: 0x7f0b0276
			public const int recyclerView = 2131427958;
			
			// aapt resource value: 0x7f0b0277
			public const int report_rating1 = 2131427959;
			
			// aapt resource value: 0x7f0b0278
			public const int report_rating2 = 2131427960;
			
			// aapt resource value: 0x7f0b0279
			public const int report_rating3 = 2131427961;
			
			// aapt resource value: 0x7f0b027a
			public const int report_rating4 = 2131427962;
			
			// aapt resource value: 0x7f0b027b
			public const int report_rating5 = 2131427963;
			
			// aapt resource value: 0x7f0b027c
			public const int root_view = 2131427964;
			
			// aapt resource value: 0x7f0b027d
			public const int scanpinview_background = 2131427965;
			
			// aapt resource value: 0x7f0b027e
			public const int scanpinview_pin = 2131427966;
			
			// aapt resource value: 0x7f0b027f
			public const int scanQrButton = 2131427967;
			
			// aapt resource value: 0x7f0b0280
			public const int scroll_content = 2131427968;
			
			// aapt resource value: 0x7f0b0281
			public const int scrollview = 2131427969;
			
			// aapt resource value: 0x7f0b0282
			public const int segmented_view = 2131427970;
			
			// aapt resource value: 0x7f0b0283
			public const int send_button = 2131427971;
			
			// aapt resource value: 0x7f0b0284
			public const int sendImageView = 2131427972;
			
			// aapt resource value: 0x7f0b0285
			public const int sendLayout = 2131427973;
			
			// aapt resource value: 0x7f0b0286
			public const int sendTitleTextView = 2131427974;
			
			// aapt resource value: 0x7f0b0287
			public const int session_list = 2131427975;
			
			// aapt resource value: 0x7f0b0288
			public const int sharing_comment_text = 2131427976;
			
			// aapt resource value: 0x7f0b0289
			public const int SideBar = 2131427977;
			
			// aapt resource value: 0x7f0b028a
			public const int socialButtonsControl = 2131427978;
			
			// aapt resource value: 0x7f0b028b
			public const int speaker_0_root = 2131427979;
			
			// aapt resource value: 0x7f0b028c
			public const int speaker_1_root = 2131427980;
			
			// aapt resource value: 0x7f0b028d
			public const int speaker_2_root = 2131427981;
			
			// aapt resource value: 0x7f0b028e
			public const int speaker_3_root = 2131427982;
			
			// aapt resource value: 0x7f0b028f
			public const int speaker_4_root = 2131427983;
			
			// aapt resource value: 0x7f0b0290
			public const int submitButton = 2131427984;
			
			// aapt resource value: 0x7f0b0291
			public const int svlanguages = 2131427985;
			
			// aapt resource value: 0x7f0b0292
			public const int switcher = 2131427986;
			
			// aapt resource value: 0x7f0b0293
			public const int tabLayoutDays = 2131427987;
			
			// aapt resource value: 0x7f0b0294
			public const int text_event_icon = 2131427988;
			
			// aapt resource value: 0x7f0b0295
			public const int text_event_partner = 2131427989;
			
			// aapt resource value: 0x7f0b0296
			public const int text_event_time = 2131427990;
			
			// aapt resource value: 0x7f0b0297
			public const int text_event_title = 2131427991;
			
			// aapt resource value: 0x7f0b0298
			public const int text_view = 2131427992;
			
			// aapt resource value: 0x7f0b0299
			public const int textViewLink = 2131427993;
			
			// aapt resource value: 0x7f0b029a
			public const int time_table_arrow_bottom = 2131427994;
			
			// aapt resource value: 0x7f0b029b
			public const int time_table_arrow_left = 2131427995;
			
			// aapt resource value: 0x7f0b029c
			public const int time_table_arrow_right = 2131427996;
			
			// aapt resource value: 0x7f0b029d
			public const int time_table_locations = 2131427997;
			
			// aapt resource value: 0x7f0b029e
			public const int time_table_locations_scroller = 2131427998;
			
			// aapt resource value: 0x7f0b029f
			public const int time_table_multi_layout_grid = 2131427999;
			
			// aapt resource value: 0x7f0b02a0
			public const int timeTablbeBottomToolbar = 2131428000;
			
			// aapt resource value: 0x7f0b02a1
			public const int title_progress_bar = 2131428001;
			
			// aapt resource value: 0x7f0b02a2
			public const int titleLayout = 2131428002;
			
			// aapt resource value: 0x7f0b02a3
			public const int toast_text = 2131428003;
			
			// aapt resource value: 0x7f0b02a4
			public const int toolbar_actionbar_container = 2131428004;
			
			// aapt resource value: 0x7f0b02a5
			public const int toolbar_layout = 2131428005;
			
			// aapt resource value: 0x7f0b02a6
			public const int toolbarLayout = 2131428006;
			
			// aapt resource value: 0x7f0b02a7
			public const int toolbarShadow = 2131428007;
			
			// aapt resource value: 0x7f0b02a8
			public const int touch_view = 2131428008;
			
			// aapt resource value: 0x7f0b02a9
			public const int tvChooseYourLanguage = 2131428009;
			
			// aapt resource value: 0x7f0b02aa
			public const int tvEditLanguage = 2131428010;
			
			// aapt resource value: 0x7f0b02ab
			public const int tvLanguage = 2131428011;
			
			// aapt resource value: 0x7f0b02ac
			public const int universalWebViewNoInternetPlaceholder = 2131428012;
			
			// aapt resource value: 0x7f0b02ad
			public const int web_content = 2131428013;
			
			// aapt resource value: 0x7f0b02ae
			public const int web_toolbar = 2131428014;
			
			// aapt resource value: 0x7f0b02af
			public const int welcome_image = 2131428015;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Integer
		{
			// aapt resource value: 0x7f0a0003
			public const int abc_config_activityDefaultDur = 2131296259;
			
			// aapt resource value: 0x7f0a0004
			public const int abc_config_activityShortDur = 2131296260;
			
			// aapt resource value: 0x7f0a0002
			public const int abc_max_action_buttons = 2131296258;
			
			// aapt resource value: 0x7f0a0012
			public const int alertDialogAnimationDurationMillis = 2131296274;
			
			// aapt resource value: 0x7f0a0001
			public const int bottom_sheet_slide_duration = 2131296257;
			
			// aapt resource value: 0x7f0a0005
			public const int cancel_button_image_alpha = 2131296261;
			
			// aapt resource value: 0x7f0a0008
			public const int default_circle_indicator_orientation = 2131296264;
			
			// aapt resource value: 0x7f0a0009
			public const int default_title_indicator_footer_indicator_style = 2131296265;
			
			// aapt resource value: 0x7f0a000a
			public const int default_title_indicator_line_position = 2131296266;
			
			// aapt resource value: 0x7f0a000b
			public const int default_underline_indicator_fade_delay = 2131296267;
			
			// aapt resource value: 0x7f0a000c
			public const int default_underline_indicator_fade_length = 2131296268;
			
			// aapt resource value: 0x7f0a0000
			public const int design_snackbar_text_max_lines = 2131296256;
			
			// aapt resource value: 0x7f0a0010
			public const int favoriteItemMaxLines = 2131296272;
			
			// aapt resource value: 0x7f0a0007
			public const int google_play_services_version = 2131296263;
			
			// aapt resource value: 0x7f0a000d
			public const int hs__chat_max_lines = 2131296269;
			
			// aapt resource value: 0x7f0a000e
			public const int hs__conversation_detail_lines = 2131296270;
			
			// aapt resource value: 0x7f0a0011
			public const int reportPageTitleMaxLines = 2131296273;
			
			// aapt resource value: 0x7f0a0006
			public const int status_bar_notification_info_maxnum = 2131296262;
			
			// aapt resource value: 0x7f0a000f
			public const int trackItemMaxLines = 2131296271;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
	}
}
