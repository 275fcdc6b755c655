#pragma warning disable 1591

namespace Events.Android {
	
	
	/// <summary>
	///  Designer generated helper class that provides access to the resources.
	/// </summary>
	public partial class Resource {
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_title_item = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_up_container = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_bar_view_list_nav_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_menu_item_layout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_menu_layout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_mode_bar = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_action_mode_close_item_material = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_activity_chooser_view = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_activity_chooser_view_list_item = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_alert_dialog_button_bar_material = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_alert_dialog_material = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_dialog_title_material = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_expanded_menu_layout = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_list_menu_item_checkbox = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_list_menu_item_icon = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_list_menu_item_layout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_list_menu_item_radio = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_popup_menu_item_layout = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_screen_content_include = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_screen_simple = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_screen_simple_overlay_action_mode = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_screen_toolbar = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_search_dropdown_item_icons_2line = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int abc_search_view = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int abc_select_dialog_material = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int activity_reportrating = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int advertisement_item = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int alert_dialog = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int attachment_item = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int base_contact_info_item = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int chat_contacts_list_item = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int chat_dialog_header = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int chat_messages_incoming_item = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int chat_messages_notification_item = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int chat_messages_outgoing_item = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int chat_messages_warning_item = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int choose_language = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int choose_language_item = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int Conferences = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int conferences_list_item = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int conferences_list_item_image_default = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int conferences_list_item_image_lollipop = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int conferences_list_section = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int contact_chevron = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int contact_info_text_part = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int contact_session_item = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int Controls_meetingView = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int custom_contact_info_edit_part = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int design_bottom_sheet_dialog = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int design_layout_snackbar = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int design_layout_snackbar_include = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int design_layout_tab_icon = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int design_layout_tab_text = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int design_menu_item_action_area = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int design_navigation_item = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int design_navigation_item_header = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int design_navigation_item_separator = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int design_navigation_item_subheader = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int design_navigation_menu = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int design_navigation_menu_item = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int document_item = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int event_filler = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int eventquestionlist_item = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int favorite_item = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int favorite_list_section_title = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int favorites_placeholder = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int gallery_item = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int general_contact_info_part = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int google_map_marker = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int hs__actionbar_compat = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int hs__actionbar_compat_home = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int hs__actionbar_indeterminate_progress = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int hs__badge_layout = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int hs__conversation = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int hs__csat_dialog = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int hs__csat_holder = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int hs__csat_view = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int hs__faqs = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int hs__local_msg_request_screenshot = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int hs__messages_fragment = 2130903119;
			
			// aapt resource value: 0x7f030050
			public const int hs__messages_list_footer = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int hs__msg_attachment_generic = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int hs__msg_attachment_image = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int hs__msg_confirmation_box = 2130903123;
			
			// aapt resource value: 0x7f030054
			public const int hs__msg_confirmation_status = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int hs__msg_request_screenshot = 2130903125;
			
			// aapt resource value: 0x7f030056
			public const int hs__msg_review_accepted = 2130903126;
			
			// aapt resource value: 0x7f030057
			public const int hs__msg_review_request = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int hs__msg_screenshot_status = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int hs__msg_txt_admin = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int hs__msg_txt_user = 2130903130;
			
			// aapt resource value: 0x7f03005b
			public const int hs__new_conversation_fragment = 2130903131;
			
			// aapt resource value: 0x7f03005c
			public const int hs__no_faqs = 2130903132;
			
			// aapt resource value: 0x7f03005d
			public const int hs__question = 2130903133;
			
			// aapt resource value: 0x7f03005e
			public const int hs__question_fragment = 2130903134;
			
			// aapt resource value: 0x7f03005f
			public const int hs__questions_list = 2130903135;
			
			// aapt resource value: 0x7f030060
			public const int hs__screenshot_preview = 2130903136;
			
			// aapt resource value: 0x7f030061
			public const int hs__search_list_footer = 2130903137;
			
			// aapt resource value: 0x7f030062
			public const int hs__search_result_activity = 2130903138;
			
			// aapt resource value: 0x7f030063
			public const int hs__search_result_footer = 2130903139;
			
			// aapt resource value: 0x7f030064
			public const int hs__search_result_header = 2130903140;
			
			// aapt resource value: 0x7f030065
			public const int hs__section = 2130903141;
			
			// aapt resource value: 0x7f030066
			public const int hs__simple_list_item_1 = 2130903142;
			
			// aapt resource value: 0x7f030067
			public const int hs__simple_list_item_3 = 2130903143;
			
			// aapt resource value: 0x7f030068
			public const int hs__simple_search_view = 2130903144;
			
			// aapt resource value: 0x7f030069
			public const int hs__video_loading_progress = 2130903145;
			
			// aapt resource value: 0x7f03006a
			public const int hs__webview_custom_content = 2130903146;
			
			// aapt resource value: 0x7f03006b
			public const int location_header = 2130903147;
			
			// aapt resource value: 0x7f03006c
			public const int map_marker_icon = 2130903148;
			
			// aapt resource value: 0x7f03006d
			public const int menu_footer = 2130903149;
			
			// aapt resource value: 0x7f03006e
			public const int menu_header = 2130903150;
			
			// aapt resource value: 0x7f03006f
			public const int menu_header_image = 2130903151;
			
			// aapt resource value: 0x7f030070
			public const int menu_header_text = 2130903152;
			
			// aapt resource value: 0x7f030071
			public const int menuItem = 2130903153;
			
			// aapt resource value: 0x7f030072
			public const int mr_media_route_chooser_dialog = 2130903154;
			
			// aapt resource value: 0x7f030073
			public const int mr_media_route_controller_material_dialog_b = 2130903155;
			
			// aapt resource value: 0x7f030074
			public const int mr_media_route_list_item = 2130903156;
			
			// aapt resource value: 0x7f030075
			public const int my_office_tab = 2130903157;
			
			// aapt resource value: 0x7f030076
			public const int network_error = 2130903158;
			
			// aapt resource value: 0x7f030077
			public const int notification_media_action = 2130903159;
			
			// aapt resource value: 0x7f030078
			public const int notification_media_cancel_action = 2130903160;
			
			// aapt resource value: 0x7f030079
			public const int notification_template_big_media = 2130903161;
			
			// aapt resource value: 0x7f03007a
			public const int notification_template_big_media_narrow = 2130903162;
			
			// aapt resource value: 0x7f03007b
			public const int notification_template_lines = 2130903163;
			
			// aapt resource value: 0x7f03007c
			public const int notification_template_media = 2130903164;
			
			// aapt resource value: 0x7f03007d
			public const int notification_template_part_chronometer = 2130903165;
			
			// aapt resource value: 0x7f03007e
			public const int notification_template_part_time = 2130903166;
			
			// aapt resource value: 0x7f03007f
			public const int OpenConferenceButtons = 2130903167;
			
			// aapt resource value: 0x7f030080
			public const int Page_about = 2130903168;
			
			// aapt resource value: 0x7f030081
			public const int Page_authorizedAccess = 2130903169;
			
			// aapt resource value: 0x7f030082
			public const int Page_chatContacts = 2130903170;
			
			// aapt resource value: 0x7f030083
			public const int Page_chatDialog = 2130903171;
			
			// aapt resource value: 0x7f030084
			public const int Page_chooseLanguage = 2130903172;
			
			// aapt resource value: 0x7f030085
			public const int Page_conferencePresentation = 2130903173;
			
			// aapt resource value: 0x7f030086
			public const int Page_conferences = 2130903174;
			
			// aapt resource value: 0x7f030087
			public const int Page_contact = 2130903175;
			
			// aapt resource value: 0x7f030088
			public const int Page_contactsList = 2130903176;
			
			// aapt resource value: 0x7f030089
			public const int Page_debug = 2130903177;
			
			// aapt resource value: 0x7f03008a
			public const int Page_documentList = 2130903178;
			
			// aapt resource value: 0x7f03008b
			public const int Page_eventQuestions = 2130903179;
			
			// aapt resource value: 0x7f03008c
			public const int Page_favorites = 2130903180;
			
			// aapt resource value: 0x7f03008d
			public const int Page_gallery = 2130903181;
			
			// aapt resource value: 0x7f03008e
			public const int Page_telmeria = 2130903182;
			
			// aapt resource value: 0x7f03008f
			public const int Page_indoorMap = 2130903183;
			
			// aapt resource value: 0x7f030090
			public const int Page_locationMap = 2130903184;
			
			// aapt resource value: 0x7f030091
			public const int Page_map = 2130903185;
			
			// aapt resource value: 0x7f030092
			public const int Page_modalView = 2130903186;
			
			// aapt resource value: 0x7f030093
			public const int Page_myOffice = 2130903187;
			
			// aapt resource value: 0x7f030094
			public const int Page_myProfile = 2130903188;
			
			// aapt resource value: 0x7f030095
			public const int Page_networkingLogin = 2130903189;
			
			// aapt resource value: 0x7f030096
			public const int Page_networkingLoginStart = 2130903190;
			
			// aapt resource value: 0x7f030097
			public const int Page_openConference = 2130903191;
			
			// aapt resource value: 0x7f030098
			public const int Page_personalInfo = 2130903192;
			
			// aapt resource value: 0x7f030099
			public const int Page_report = 2130903193;
			
			// aapt resource value: 0x7f03009a
			public const int Page_sendContacts = 2130903194;
			
			// aapt resource value: 0x7f03009b
			public const int Page_shareContacts = 2130903195;
			
			// aapt resource value: 0x7f03009c
			public const int Page_signUp = 2130903196;
			
			// aapt resource value: 0x7f03009d
			public const int Page_splashScreen = 2130903197;
			
			// aapt resource value: 0x7f03009e
			public const int Page_startScan = 2130903198;
			
			// aapt resource value: 0x7f03009f
			public const int Page_timetable = 2130903199;
			
			// aapt resource value: 0x7f0300a0
			public const int Page_tweetList = 2130903200;
			
			// aapt resource value: 0x7f0300a1
			public const int Page_universalWebView = 2130903201;
			
			// aapt resource value: 0x7f0300a2
			public const int Page_webViewHost = 2130903202;
			
			// aapt resource value: 0x7f0300a3
			public const int Page_whatsOn = 2130903203;
			
			// aapt resource value: 0x7f0300a4
			public const int Page_whatsOnNotification = 2130903204;
			
			// aapt resource value: 0x7f0300a5
			public const int pull_down_pull_to_refresh_list = 2130903205;
			
			// aapt resource value: 0x7f0300a6
			public const int pull_to_refresh_list = 2130903206;
			
			// aapt resource value: 0x7f0300a7
			public const int pull_to_refresh_tweet_list = 2130903207;
			
			// aapt resource value: 0x7f0300a8
			public const int pull_up_pull_to_refresh_list = 2130903208;
			
			// aapt resource value: 0x7f0300a9
			public const int report_commonEvent = 2130903209;
			
			// aapt resource value: 0x7f0300aa
			public const int report_event = 2130903210;
			
			// aapt resource value: 0x7f0300ab
			public const int report_event_speaker_item = 2130903211;
			
			// aapt resource value: 0x7f0300ac
			public const int report_event_speaker_item_full = 2130903212;
			
			// aapt resource value: 0x7f0300ad
			public const int report_event_speaker_item_short = 2130903213;
			
			// aapt resource value: 0x7f0300ae
			public const int report_location = 2130903214;
			
			// aapt resource value: 0x7f0300af
			public const int report_speakeritem = 2130903215;
			
			// aapt resource value: 0x7f0300b0
			public const int report_trackEvent = 2130903216;
			
			// aapt resource value: 0x7f0300b1
			public const int report_trackEvent_speaker_item = 2130903217;
			
			// aapt resource value: 0x7f0300b2
			public const int report_trackEvent_speaker_item_full = 2130903218;
			
			// aapt resource value: 0x7f0300b3
			public const int schedule_bottom_toolbar = 2130903219;
			
			// aapt resource value: 0x7f0300b4
			public const int schedule_day = 2130903220;
			
			// aapt resource value: 0x7f0300b5
			public const int schedule_day_item = 2130903221;
			
			// aapt resource value: 0x7f0300b6
			public const int schedule_day_item_full = 2130903222;
			
			// aapt resource value: 0x7f0300b7
			public const int schedule_decor_view = 2130903223;
			
			// aapt resource value: 0x7f0300b8
			public const int schedule_track_item = 2130903224;
			
			// aapt resource value: 0x7f0300b9
			public const int section_header = 2130903225;
			
			// aapt resource value: 0x7f0300ba
			public const int segmented_navigation_header = 2130903226;
			
			// aapt resource value: 0x7f0300bb
			public const int select_dialog_item_material = 2130903227;
			
			// aapt resource value: 0x7f0300bc
			public const int select_dialog_multichoice_material = 2130903228;
			
			// aapt resource value: 0x7f0300bd
			public const int select_dialog_singlechoice_material = 2130903229;
			
			// aapt resource value: 0x7f0300be
			public const int speaker_details = 2130903230;
			
			// aapt resource value: 0x7f0300bf
			public const int speaker_eventitem = 2130903231;
			
			// aapt resource value: 0x7f0300c0
			public const int speakerlist_item = 2130903232;
			
			// aapt resource value: 0x7f0300c1
			public const int support_simple_spinner_dropdown_item = 2130903233;
			
			// aapt resource value: 0x7f0300c2
			public const int Toolbar_openConference = 2130903234;
			
			// aapt resource value: 0x7f0300c3
			public const int tweet_item = 2130903235;
			
			// aapt resource value: 0x7f0300c4
			public const int tweet_list = 2130903236;
			
			// aapt resource value: 0x7f0300c5
			public const int welcome_button = 2130903237;
			
			// aapt resource value: 0x7f0300c6
			public const int welcome_chat_view = 2130903238;
			
			// aapt resource value: 0x7f0300c7
			public const int whats_on_common_event_item = 2130903239;
			
			// aapt resource value: 0x7f0300c8
			public const int whats_on_list_section_title = 2130903240;
			
			// aapt resource value: 0x7f0300c9
			public const int zxingscanneractivitylayout = 2130903241;
			
			// aapt resource value: 0x7f0300ca
			public const int zxingscannerfragmentlayout = 2130903242;
			
			// aapt resource value: 0x7f0300cb
			public const int ConferenceListItemImage = 2130903243;
			
			// aapt resource value: 0x7f0300cc
			public const int authorized_access = 2130903244;
			
			// aapt resource value: 0x7f0300cd
			public const int chat_contacts = 2130903245;
			
			// aapt resource value: 0x7f0300ce
			public const int ConferencesListView = 2130903246;
			
			// aapt resource value: 0x7f0300cf
			public const int contact_info_section = 2130903247;
			
			// aapt resource value: 0x7f0300d0
			public const int contact_info_view_section = 2130903248;
			
			// aapt resource value: 0x7f0300d1
			public const int ContactInfoLayout = 2130903249;
			
			// aapt resource value: 0x7f0300d2
			public const int ContactView = 2130903250;
			
			// aapt resource value: 0x7f0300d3
			public const int core_chat_dialog_header = 2130903251;
			
			// aapt resource value: 0x7f0300d4
			public const int fragment_chat_dialog = 2130903252;
			
			// aapt resource value: 0x7f0300d5
			public const int fragment_gallery = 2130903253;
			
			// aapt resource value: 0x7f0300d6
			public const int fragment_indoor_map = 2130903254;
			
			// aapt resource value: 0x7f0300d7
			public const int fragment_scanqr = 2130903255;
			
			// aapt resource value: 0x7f0300d8
			public const int fragment_tweets = 2130903256;
			
			// aapt resource value: 0x7f0300d9
			public const int fragment_whats_on_list = 2130903257;
			
			// aapt resource value: 0x7f0300da
			public const int fragment_whats_on_notification_list = 2130903258;
			
			// aapt resource value: 0x7f0300db
			public const int FragmentHost = 2130903259;
			
			// aapt resource value: 0x7f0300dc
			public const int FrameLayout = 2130903260;
			
			// aapt resource value: 0x7f0300dd
			public const int general_contact_info_layout = 2130903261;
			
			// aapt resource value: 0x7f0300de
			public const int item_schedule_day = 2130903262;
			
			// aapt resource value: 0x7f0300df
			public const int item_schedule_day_collapsed = 2130903263;
			
			// aapt resource value: 0x7f0300e0
			public const int item_server_error_received = 2130903264;
			
			// aapt resource value: 0x7f0300e1
			public const int item_service_information_received = 2130903265;
			
			// aapt resource value: 0x7f0300e2
			public const int item_text_received = 2130903266;
			
			// aapt resource value: 0x7f0300e3
			public const int item_text_sent = 2130903267;
			
			// aapt resource value: 0x7f0300e4
			public const int layout_universal_web_view_fragment = 2130903268;
			
			// aapt resource value: 0x7f0300e5
			public const int list_item_conference = 2130903269;
			
			// aapt resource value: 0x7f0300e6
			public const int list_item_conferences_section = 2130903270;
			
			// aapt resource value: 0x7f0300e7
			public const int ListRowDaySection = 2130903271;
			
			// aapt resource value: 0x7f0300e8
			public const int ListRowFavoriteItem = 2130903272;
			
			// aapt resource value: 0x7f0300e9
			public const int MapView = 2130903273;
			
			// aapt resource value: 0x7f0300ea
			public const int master_navigation_menu_item = 2130903274;
			
			// aapt resource value: 0x7f0300eb
			public const int MeetingLinkView = 2130903275;
			
			// aapt resource value: 0x7f0300ec
			public const int MultiEventListView = 2130903276;
			
			// aapt resource value: 0x7f0300ed
			public const int mvxsplashscreen = 2130903277;
			
			// aapt resource value: 0x7f0300ee
			public const int MyOfficeView = 2130903278;
			
			// aapt resource value: 0x7f0300ef
			public const int MyProfileView = 2130903279;
			
			// aapt resource value: 0x7f0300f0
			public const int navigation_drawer_footer = 2130903280;
			
			// aapt resource value: 0x7f0300f1
			public const int navigation_drawer_header = 2130903281;
			
			// aapt resource value: 0x7f0300f2
			public const int navigation_drawer_layout = 2130903282;
			
			// aapt resource value: 0x7f0300f3
			public const int newtimetablecontainerview = 2130903283;
			
			// aapt resource value: 0x7f0300f4
			public const int notification_custom_toast_form = 2130903284;
			
			// aapt resource value: 0x7f0300f5
			public const int open_link = 2130903285;
			
			// aapt resource value: 0x7f0300f6
			public const int OpenConferenceView = 2130903286;
			
			// aapt resource value: 0x7f0300f7
			public const int rate_dialog_form = 2130903287;
			
			// aapt resource value: 0x7f0300f8
			public const int RecyclerConferenceItemView = 2130903288;
			
			// aapt resource value: 0x7f0300f9
			public const int RecyclerSectionItemView = 2130903289;
			
			// aapt resource value: 0x7f0300fa
			public const int ReportView = 2130903290;
			
			// aapt resource value: 0x7f0300fb
			public const int scan_pin = 2130903291;
			
			// aapt resource value: 0x7f0300fc
			public const int section_item = 2130903292;
			
			// aapt resource value: 0x7f0300fd
			public const int segmented_view = 2130903293;
			
			// aapt resource value: 0x7f0300fe
			public const int SendContactsView = 2130903294;
			
			// aapt resource value: 0x7f0300ff
			public const int ShareContactsView = 2130903295;
			
			// aapt resource value: 0x7f030100
			public const int SignUpView = 2130903296;
			
			// aapt resource value: 0x7f030101
			public const int timetable_item_advertisement = 2130903297;
			
			// aapt resource value: 0x7f030102
			public const int timetable_item_common = 2130903298;
			
			// aapt resource value: 0x7f030103
			public const int timetable_item_day = 2130903299;
			
			// aapt resource value: 0x7f030104
			public const int timetable_item_filler = 2130903300;
			
			// aapt resource value: 0x7f030105
			public const int timetable_item_report = 2130903301;
			
			// aapt resource value: 0x7f030106
			public const int timetable_item_track = 2130903302;
			
			// aapt resource value: 0x7f030107
			public const int timetable_item_track_title = 2130903303;
			
			// aapt resource value: 0x7f030108
			public const int toast_layout = 2130903304;
			
			// aapt resource value: 0x7f030109
			public const int v_today_list_item = 2130903305;
			
			// aapt resource value: 0x7f03010a
			public const int v_today_list_item_common_event = 2130903306;
			
			// aapt resource value: 0x7f03010b
			public const int view_about_description = 2130903307;
			
			// aapt resource value: 0x7f03010c
			public const int view_chat_welcome = 2130903308;
			
			// aapt resource value: 0x7f03010d
			public const int view_choose_language = 2130903309;
			
			// aapt resource value: 0x7f03010e
			public const int view_chooselanguage = 2130903310;
			
			// aapt resource value: 0x7f03010f
			public const int view_contacts_meeting_status = 2130903311;
			
			// aapt resource value: 0x7f030110
			public const int view_debug = 2130903312;
			
			// aapt resource value: 0x7f030111
			public const int view_documentlist = 2130903313;
			
			// aapt resource value: 0x7f030112
			public const int view_gallery_image = 2130903314;
			
			// aapt resource value: 0x7f030113
			public const int view_language_button = 2130903315;
			
			// aapt resource value: 0x7f030114
			public const int view_map = 2130903316;
			
			// aapt resource value: 0x7f030115
			public const int view_map_info = 2130903317;
			
			// aapt resource value: 0x7f030116
			public const int view_map_marker_icon = 2130903318;
			
			// aapt resource value: 0x7f030117
			public const int view_my_office_tab = 2130903319;
			
			// aapt resource value: 0x7f030118
			public const int view_pager_list = 2130903320;
			
			// aapt resource value: 0x7f030119
			public const int view_pager_timetable = 2130903321;
			
			// aapt resource value: 0x7f03011a
			public const int view_personal_info = 2130903322;
			
			// aapt resource value: 0x7f03011b
			public const int view_question_list = 2130903323;
			
			// aapt resource value: 0x7f03011c
			public const int view_subview_login = 2130903324;
			
			// aapt resource value: 0x7f03011d
			public const int view_telmeria = 2130903325;
			
			// aapt resource value: 0x7f03011e
			public const int web_start = 2130903326;
			
			// aapt resource value: 0x7f03011f
			public const int item_a_chat_contact = 2130903327;
			
			// aapt resource value: 0x7f030120
			public const int item_a_contact_session = 2130903328;
			
			// aapt resource value: 0x7f030121
			public const int item_a_report_attachment = 2130903329;
			
			// aapt resource value: 0x7f030122
			public const int item_a_report_speaker = 2130903330;
			
			// aapt resource value: 0x7f030123
			public const int item_a_tweet = 2130903331;
			
			// aapt resource value: 0x7f030124
			public const int item_b_document = 2130903332;
			
			// aapt resource value: 0x7f030125
			public const int item_b_language = 2130903333;
			
			// aapt resource value: 0x7f030126
			public const int item_b_location = 2130903334;
			
			// aapt resource value: 0x7f030127
			public const int item_b_question = 2130903335;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Raw {
			
			// aapt resource value: 0x7f060000
			public const int gtm_analytics = 2131099648;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f0c0003
			public const int abc_action_bar_home_description = 2131492867;
			
			// aapt resource value: 0x7f0c0004
			public const int abc_action_bar_home_description_format = 2131492868;
			
			// aapt resource value: 0x7f0c0005
			public const int abc_action_bar_home_subtitle_description_format = 2131492869;
			
			// aapt resource value: 0x7f0c0006
			public const int abc_action_bar_up_description = 2131492870;
			
			// aapt resource value: 0x7f0c0007
			public const int abc_action_menu_overflow_description = 2131492871;
			
			// aapt resource value: 0x7f0c0008
			public const int abc_action_mode_done = 2131492872;
			
			// aapt resource value: 0x7f0c0009
			public const int abc_activity_chooser_view_see_all = 2131492873;
			
			// aapt resource value: 0x7f0c000a
			public const int abc_activitychooserview_choose_application = 2131492874;
			
			// aapt resource value: 0x7f0c000b
			public const int abc_capital_off = 2131492875;
			
			// aapt resource value: 0x7f0c000c
			public const int abc_capital_on = 2131492876;
			
			// aapt resource value: 0x7f0c000d
			public const int abc_search_hint = 2131492877;
			
			// aapt resource value: 0x7f0c000e
			public const int abc_searchview_description_clear = 2131492878;
			
			// aapt resource value: 0x7f0c000f
			public const int abc_searchview_description_query = 2131492879;
			
			// aapt resource value: 0x7f0c0010
			public const int abc_searchview_description_search = 2131492880;
			
			// aapt resource value: 0x7f0c0011
			public const int abc_searchview_description_submit = 2131492881;
			
			// aapt resource value: 0x7f0c0012
			public const int abc_searchview_description_voice = 2131492882;
			
			// aapt resource value: 0x7f0c0013
			public const int abc_shareactionprovider_share_with = 2131492883;
			
			// aapt resource value: 0x7f0c0014
			public const int abc_shareactionprovider_share_with_application = 2131492884;
			
			// aapt resource value: 0x7f0c0015
			public const int abc_toolbar_collapse_description = 2131492885;
			
			// aapt resource value: 0x7f0c0045
			public const int ApplicationName = 2131492933;
			
			// aapt resource value: 0x7f0c0000
			public const int appbar_scrolling_view_behavior = 2131492864;
			
			// aapt resource value: 0x7f0c00a9
			public const int apptitle = 2131493033;
			
			// aapt resource value: 0x7f0c0023
			public const int accept = 2131492899;
			
			// aapt resource value: 0x7f0c0001
			public const int bottom_sheet_behavior = 2131492865;
			
			// aapt resource value: 0x7f0c00b0
			public const int btnQuestions = 2131493040;
			
			// aapt resource value: 0x7f0c00b6
			public const int btnSend = 2131493046;
			
			// aapt resource value: 0x7f0c00b1
			public const int btnSignup = 2131493041;
			
			// aapt resource value: 0x7f0c00b4
			public const int Chat_btnSend = 2131493044;
			
			// aapt resource value: 0x7f0c00b3
			public const int Chat_inputHint = 2131493043;
			
			// aapt resource value: 0x7f0c00b5
			public const int Chat_messagePlaceholder = 2131493045;
			
			// aapt resource value: 0x7f0c0002
			public const int character_counter_pattern = 2131492866;
			
			// aapt resource value: 0x7f0c002a
			public const int common_android_wear_notification_needs_update_text = 2131492906;
			
			// aapt resource value: 0x7f0c0037
			public const int common_android_wear_update_text = 2131492919;
			
			// aapt resource value: 0x7f0c0035
			public const int common_android_wear_update_title = 2131492917;
			
			// aapt resource value: 0x7f0c0033
			public const int common_google_play_services_enable_button = 2131492915;
			
			// aapt resource value: 0x7f0c0032
			public const int common_google_play_services_enable_text = 2131492914;
			
			// aapt resource value: 0x7f0c0031
			public const int common_google_play_services_enable_title = 2131492913;
			
			// aapt resource value: 0x7f0c002c
			public const int common_google_play_services_error_notification_requested_by_msg = 2131492908;
			
			// aapt resource value: 0x7f0c0030
			public const int common_google_play_services_install_button = 2131492912;
			
			// aapt resource value: 0x7f0c002e
			public const int common_google_play_services_install_text_phone = 2131492910;
			
			// aapt resource value: 0x7f0c002f
			public const int common_google_play_services_install_text_tablet = 2131492911;
			
			// aapt resource value: 0x7f0c002d
			public const int common_google_play_services_install_title = 2131492909;
			
			// aapt resource value: 0x7f0c003b
			public const int common_google_play_services_invalid_account_text = 2131492923;
			
			// aapt resource value: 0x7f0c003a
			public const int common_google_play_services_invalid_account_title = 2131492922;
			
			// aapt resource value: 0x7f0c002b
			public const int common_google_play_services_needs_enabling_title = 2131492907;
			
			// aapt resource value: 0x7f0c0039
			public const int common_google_play_services_network_error_text = 2131492921;
			
			// aapt resource value: 0x7f0c0038
			public const int common_google_play_services_network_error_title = 2131492920;
			
			// aapt resource value: 0x7f0c0028
			public const int common_google_play_services_notification_needs_installation_title = 2131492904;
			
			// aapt resource value: 0x7f0c0029
			public const int common_google_play_services_notification_needs_update_title = 2131492905;
			
			// aapt resource value: 0x7f0c0027
			public const int common_google_play_services_notification_ticker = 2131492903;
			
			// aapt resource value: 0x7f0c003c
			public const int common_google_play_services_unknown_issue = 2131492924;
			
			// aapt resource value: 0x7f0c003e
			public const int common_google_play_services_unsupported_text = 2131492926;
			
			// aapt resource value: 0x7f0c003d
			public const int common_google_play_services_unsupported_title = 2131492925;
			
			// aapt resource value: 0x7f0c003f
			public const int common_google_play_services_update_button = 2131492927;
			
			// aapt resource value: 0x7f0c0036
			public const int common_google_play_services_update_text = 2131492918;
			
			// aapt resource value: 0x7f0c0034
			public const int common_google_play_services_update_title = 2131492916;
			
			// aapt resource value: 0x7f0c0042
			public const int common_open_on_phone = 2131492930;
			
			// aapt resource value: 0x7f0c0040
			public const int common_signin_button_text = 2131492928;
			
			// aapt resource value: 0x7f0c0041
			public const int common_signin_button_text_long = 2131492929;
			
			// aapt resource value: 0x7f0c0026
			public const int create_calendar_message = 2131492902;
			
			// aapt resource value: 0x7f0c0025
			public const int create_calendar_title = 2131492901;
			
			// aapt resource value: 0x7f0c0024
			public const int decline = 2131492900;
			
			// aapt resource value: 0x7f0c00aa
			public const int bravodor_scheme = 2131493034;
			
			// aapt resource value: 0x7f0c0044
			public const int Hello = 2131492932;
			
			// aapt resource value: 0x7f0c00b7
			public const int global_or = 2131493047;
			
			// aapt resource value: 0x7f0c0047
			public const int hs__attach_btn = 2131492935;
			
			// aapt resource value: 0x7f0c0048
			public const int hs__attach_screenshot_btn = 2131492936;
			
			// aapt resource value: 0x7f0c0049
			public const int hs__ca_msg = 2131492937;
			
			// aapt resource value: 0x7f0c004a
			public const int hs__change_btn = 2131492938;
			
			// aapt resource value: 0x7f0c004b
			public const int hs__chat_hint = 2131492939;
			
			// aapt resource value: 0x7f0c004c
			public const int hs__confirmation_footer_msg = 2131492940;
			
			// aapt resource value: 0x7f0c004d
			public const int hs__confirmation_msg = 2131492941;
			
			// aapt resource value: 0x7f0c004e
			public const int hs__contact_us_btn = 2131492942;
			
			// aapt resource value: 0x7f0c004f
			public const int hs__conversation_detail_error = 2131492943;
			
			// aapt resource value: 0x7f0c0050
			public const int hs__conversation_end_msg = 2131492944;
			
			// aapt resource value: 0x7f0c0051
			public const int hs__conversation_header = 2131492945;
			
			// aapt resource value: 0x7f0c0052
			public const int hs__conversation_started_message = 2131492946;
			
			// aapt resource value: 0x7f0c0053
			public const int hs__could_not_open_attachment_msg = 2131492947;
			
			// aapt resource value: 0x7f0c0054
			public const int hs__could_not_reach_support_msg = 2131492948;
			
			// aapt resource value: 0x7f0c0055
			public const int hs__cr_msg = 2131492949;
			
			// aapt resource value: 0x7f0c0056
			public const int hs__csat_additonal_feedback_message = 2131492950;
			
			// aapt resource value: 0x7f0c0057
			public const int hs__csat_dislike_message = 2131492951;
			
			// aapt resource value: 0x7f0c0058
			public const int hs__csat_like_message = 2131492952;
			
			// aapt resource value: 0x7f0c0059
			public const int hs__csat_message = 2131492953;
			
			// aapt resource value: 0x7f0c005a
			public const int hs__csat_option_message = 2131492954;
			
			// aapt resource value: 0x7f0c005b
			public const int hs__csat_ratingbar = 2131492955;
			
			// aapt resource value: 0x7f0c005c
			public const int hs__csat_submit_toast = 2131492956;
			
			// aapt resource value: 0x7f0c005d
			public const int hs__data_not_found_msg = 2131492957;
			
			// aapt resource value: 0x7f0c005e
			public const int hs__default_notification_content_title = 2131492958;
			
			// aapt resource value: 0x7f0c005f
			public const int hs__dm_video_loading = 2131492959;
			
			// aapt resource value: 0x7f0c0060
			public const int hs__done_btn = 2131492960;
			
			// aapt resource value: 0x7f0c0061
			public const int hs__email_hint = 2131492961;
			
			// aapt resource value: 0x7f0c0062
			public const int hs__email_required_hint = 2131492962;
			
			// aapt resource value: 0x7f0c0063
			public const int hs__empty_section = 2131492963;
			
			// aapt resource value: 0x7f0c0064
			public const int hs__faq_header = 2131492964;
			
			// aapt resource value: 0x7f0c0065
			public const int hs__faq_helpful_msg = 2131492965;
			
			// aapt resource value: 0x7f0c0066
			public const int hs__faq_unhelpful_msg = 2131492966;
			
			// aapt resource value: 0x7f0c0067
			public const int hs__faqs_search_footer = 2131492967;
			
			// aapt resource value: 0x7f0c0068
			public const int hs__faqs_updating = 2131492968;
			
			// aapt resource value: 0x7f0c0069
			public const int hs__faqs_updation_failure = 2131492969;
			
			// aapt resource value: 0x7f0c006a
			public const int hs__faqs_uptodate = 2131492970;
			
			// aapt resource value: 0x7f0c006b
			public const int hs__feedback_button = 2131492971;
			
			// aapt resource value: 0x7f0c006c
			public const int hs__file_not_found_msg = 2131492972;
			
			// aapt resource value: 0x7f0c006d
			public const int hs__file_type_audio = 2131492973;
			
			// aapt resource value: 0x7f0c006e
			public const int hs__file_type_csv = 2131492974;
			
			// aapt resource value: 0x7f0c006f
			public const int hs__file_type_ms_office = 2131492975;
			
			// aapt resource value: 0x7f0c0070
			public const int hs__file_type_pdf = 2131492976;
			
			// aapt resource value: 0x7f0c0071
			public const int hs__file_type_rtf = 2131492977;
			
			// aapt resource value: 0x7f0c0072
			public const int hs__file_type_text = 2131492978;
			
			// aapt resource value: 0x7f0c0073
			public const int hs__file_type_unknown = 2131492979;
			
			// aapt resource value: 0x7f0c0074
			public const int hs__file_type_video = 2131492980;
			
			// aapt resource value: 0x7f0c0075
			public const int hs__help_header = 2131492981;
			
			// aapt resource value: 0x7f0c0076
			public const int hs__invalid_description_error = 2131492982;
			
			// aapt resource value: 0x7f0c0077
			public const int hs__invalid_email_error = 2131492983;
			
			// aapt resource value: 0x7f0c0078
			public const int hs__mark_helpful_toast = 2131492984;
			
			// aapt resource value: 0x7f0c0079
			public const int hs__mark_no = 2131492985;
			
			// aapt resource value: 0x7f0c007a
			public const int hs__mark_unhelpful_toast = 2131492986;
			
			// aapt resource value: 0x7f0c007b
			public const int hs__mark_yes = 2131492987;
			
			// aapt resource value: 0x7f0c007c
			public const int hs__mark_yes_no_question = 2131492988;
			
			// aapt resource value: 0x7f0c007d
			public const int hs__network_error_msg = 2131492989;
			
			// aapt resource value: 0x7f0c007e
			public const int hs__network_unavailable_msg = 2131492990;
			
			// aapt resource value: 0x7f0c007f
			public const int hs__new_conversation_btn = 2131492991;
			
			// aapt resource value: 0x7f0c0080
			public const int hs__new_conversation_header = 2131492992;
			
			// aapt resource value: 0x7f0c0081
			public const int hs__new_conversation_hint = 2131492993;
			
			// aapt resource value: 0x7f0c0082
			public const int hs__notification_content_text = 2131492994;
			
			// aapt resource value: 0x7f0c0083
			public const int hs__privacy_policy = 2131492995;
			
			// aapt resource value: 0x7f0c0084
			public const int hs__question_header = 2131492996;
			
			// aapt resource value: 0x7f0c0085
			public const int hs__question_helpful_message = 2131492997;
			
			// aapt resource value: 0x7f0c0086
			public const int hs__question_unhelpful_message = 2131492998;
			
			// aapt resource value: 0x7f0c0087
			public const int hs__rate_button = 2131492999;
			
			// aapt resource value: 0x7f0c0088
			public const int hs__remove_screenshot_btn = 2131493000;
			
			// aapt resource value: 0x7f0c0089
			public const int hs__review_accepted_message = 2131493001;
			
			// aapt resource value: 0x7f0c008a
			public const int hs__review_btn = 2131493002;
			
			// aapt resource value: 0x7f0c008b
			public const int hs__review_close_button = 2131493003;
			
			// aapt resource value: 0x7f0c008c
			public const int hs__review_dialog_msg = 2131493004;
			
			// aapt resource value: 0x7f0c008d
			public const int hs__review_dialog_negative_btn = 2131493005;
			
			// aapt resource value: 0x7f0c008e
			public const int hs__review_dialog_neutral_btn = 2131493006;
			
			// aapt resource value: 0x7f0c008f
			public const int hs__review_dialog_positive_btn = 2131493007;
			
			// aapt resource value: 0x7f0c0090
			public const int hs__review_message = 2131493008;
			
			// aapt resource value: 0x7f0c0091
			public const int hs__review_request_message = 2131493009;
			
			// aapt resource value: 0x7f0c0092
			public const int hs__review_title = 2131493010;
			
			// aapt resource value: 0x7f0c0093
			public const int hs__rsc_progress_msg = 2131493011;
			
			// aapt resource value: 0x7f0c0094
			public const int hs__screen_type = 2131493012;
			
			// aapt resource value: 0x7f0c0095
			public const int hs__screenshot_add = 2131493013;
			
			// aapt resource value: 0x7f0c0096
			public const int hs__screenshot_cloud_attach_error = 2131493014;
			
			// aapt resource value: 0x7f0c0097
			public const int hs__screenshot_limit_error = 2131493015;
			
			// aapt resource value: 0x7f0c0098
			public const int hs__screenshot_remove = 2131493016;
			
			// aapt resource value: 0x7f0c0099
			public const int hs__screenshot_sent_msg = 2131493017;
			
			// aapt resource value: 0x7f0c009a
			public const int hs__screenshot_upload_error_msg = 2131493018;
			
			// aapt resource value: 0x7f0c009b
			public const int hs__search_footer = 2131493019;
			
			// aapt resource value: 0x7f0c009c
			public const int hs__search_hint = 2131493020;
			
			// aapt resource value: 0x7f0c009d
			public const int hs__search_result_message = 2131493021;
			
			// aapt resource value: 0x7f0c009e
			public const int hs__search_result_title = 2131493022;
			
			// aapt resource value: 0x7f0c009f
			public const int hs__search_title = 2131493023;
			
			// aapt resource value: 0x7f0c00a0
			public const int hs__send_anyway = 2131493024;
			
			// aapt resource value: 0x7f0c00a1
			public const int hs__send_msg_btn = 2131493025;
			
			// aapt resource value: 0x7f0c00a2
			public const int hs__sending_fail_msg = 2131493026;
			
			// aapt resource value: 0x7f0c00a3
			public const int hs__sending_msg = 2131493027;
			
			// aapt resource value: 0x7f0c00a4
			public const int hs__solved_btn = 2131493028;
			
			// aapt resource value: 0x7f0c00a5
			public const int hs__submit_conversation_btn = 2131493029;
			
			// aapt resource value: 0x7f0c00a6
			public const int hs__unsolved_btn = 2131493030;
			
			// aapt resource value: 0x7f0c00a7
			public const int hs__username_blank_error = 2131493031;
			
			// aapt resource value: 0x7f0c00a8
			public const int hs__username_hint = 2131493032;
			
			// aapt resource value: 0x7f0c0046
			public const int library_name = 2131492934;
			
			// aapt resource value: 0x7f0c00ac
			public const int menu_comment_message = 2131493036;
			
			// aapt resource value: 0x7f0c0017
			public const int mr_media_route_button_content_description = 2131492887;
			
			// aapt resource value: 0x7f0c0018
			public const int mr_media_route_chooser_searching = 2131492888;
			
			// aapt resource value: 0x7f0c0019
			public const int mr_media_route_chooser_title = 2131492889;
			
			// aapt resource value: 0x7f0c001a
			public const int mr_media_route_controller_disconnect = 2131492890;
			
			// aapt resource value: 0x7f0c001b
			public const int mr_media_route_controller_pause = 2131492891;
			
			// aapt resource value: 0x7f0c001c
			public const int mr_media_route_controller_play = 2131492892;
			
			// aapt resource value: 0x7f0c001d
			public const int mr_media_route_controller_settings_description = 2131492893;
			
			// aapt resource value: 0x7f0c001e
			public const int mr_media_route_controller_stop = 2131492894;
			
			// aapt resource value: 0x7f0c001f
			public const int mr_system_route_name = 2131492895;
			
			// aapt resource value: 0x7f0c0020
			public const int mr_user_route_category_name = 2131492896;
			
			// aapt resource value: 0x7f0c00ae
			public const int Page_questions_login_placeholder = 2131493038;
			
			// aapt resource value: 0x7f0c00af
			public const int Page_questions_username_hint = 2131493039;
			
			// aapt resource value: 0x7f0c00ad
			public const int Page_speaker_sessions = 2131493037;
			
			// aapt resource value: 0x7f0c00bc
			public const int push_gcm_permission_description = 2131493052;
			
			// aapt resource value: 0x7f0c00b2
			public const int questionInputPlaceholder = 2131493042;
			
			// aapt resource value: 0x7f0c00ba
			public const int scan_qr_button_label = 2131493050;
			
			// aapt resource value: 0x7f0c00bb
			public const int search_conference_button_label = 2131493051;
			
			// aapt resource value: 0x7f0c00b9
			public const int signup_social_buttons = 2131493049;
			
			// aapt resource value: 0x7f0c00b8
			public const int splash_description = 2131493048;
			
			// aapt resource value: 0x7f0c00ab
			public const int startup_meeting_filter_path = 2131493035;
			
			// aapt resource value: 0x7f0c0016
			public const int status_bar_notification_info_overflow = 2131492886;
			
			// aapt resource value: 0x7f0c0022
			public const int store_picture_message = 2131492898;
			
			// aapt resource value: 0x7f0c0021
			public const int store_picture_title = 2131492897;
			
			// aapt resource value: 0x7f0c0043
			public const int wallet_buy_button_place_holder = 2131492931;
			
			// aapt resource value: 0x7f0c00bd
			public const int app_name = 2131493053;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f0f0000
			public const int hs__actionbar_indeterminate_progress = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int hs__add_conversation_menu = 2131689473;
			
			// aapt resource value: 0x7f0f0002
			public const int hs__faqs_fragment = 2131689474;
			
			// aapt resource value: 0x7f0f0003
			public const int hs__messages_menu = 2131689475;
			
			// aapt resource value: 0x7f0f0004
			public const int hs__search_on_conversation = 2131689476;
			
			// aapt resource value: 0x7f0f0005
			public const int hs__show_conversation = 2131689477;
			
			// aapt resource value: 0x7f0f0006
			public const int Menu_conferencesList = 2131689478;
			
			// aapt resource value: 0x7f0f0007
			public const int conferences = 2131689479;
			
			// aapt resource value: 0x7f0f0008
			public const int MultiEventListMenu = 2131689480;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class Plurals {
			
			// aapt resource value: 0x7f0e0000
			public const int hs__csat_rating_value = 2131623936;
			
			// aapt resource value: 0x7f0e0001
			public const int hs__notification_content_title = 2131623937;
			
			static Plurals() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Plurals() {
			}
		}
	}
}
#pragma warning restore 1591
