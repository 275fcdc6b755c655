#pragma warning disable 1591

namespace Events.Android
{
	/// <summary>
	///  Resource class, describes all application resources
	/// </summary>
	public partial class Resource
	{
		
		public partial class Attribute
		{
			
			// aapt resource value: 0x7F01017C
			public const int MvxBind = 2130772348;
			
			// aapt resource value: 0x7F010180
			public const int MvxDropDownItemTemplate = 2130772352;
			
			// aapt resource value: 0x7F010181
			public const int MvxGroupItemTemplate = 2130772353;
			
			// aapt resource value: 0x7F01017F
			public const int MvxItemTemplate = 2130772351;
			
			// aapt resource value: 0x7F01017D
			public const int MvxLang = 2130772349;
			
			// aapt resource value: 0x7F010182
			public const int MvxSource = 2130772354;
			
			// aapt resource value: 0x7F01017E
			public const int MvxTemplate = 2130772350;
			
			// aapt resource value: 0x7F01017B
			public const int MvxTemplateSelector = 2130772347;
			
			// aapt resource value: 0x7F0101AD
			public const int SlidingTabLayoutStyle = 2130772397;
			
			// aapt resource value: 0x7F0101B4
			public const int TouchEventsDisabled = 2130772404;
			
			// aapt resource value: 0x7F0101AF
			public const int _typeface = 2130772399;
			
			// aapt resource value: 0x7F010080
			public const int actionBarDivider = 2130772096;
			
			// aapt resource value: 0x7F010081
			public const int actionBarItemBackground = 2130772097;
			
			// aapt resource value: 0x7F01007A
			public const int actionBarPopupTheme = 2130772090;
			
			// aapt resource value: 0x7F01007F
			public const int actionBarSize = 2130772095;
			
			// aapt resource value: 0x7F01007C
			public const int actionBarSplitStyle = 2130772092;
			
			// aapt resource value: 0x7F01007B
			public const int actionBarStyle = 2130772091;
			
			// aapt resource value: 0x7F010076
			public const int actionBarTabBarStyle = 2130772086;
			
			// aapt resource value: 0x7F010075
			public const int actionBarTabStyle = 2130772085;
			
			// aapt resource value: 0x7F010077
			public const int actionBarTabTextStyle = 2130772087;
			
			// aapt resource value: 0x7F01007D
			public const int actionBarTheme = 2130772093;
			
			// aapt resource value: 0x7F01007E
			public const int actionBarWidgetTheme = 2130772094;
			
			// aapt resource value: 0x7F01009A
			public const int actionButtonStyle = 2130772122;
			
			// aapt resource value: 0x7F010096
			public const int actionDropDownStyle = 2130772118;
			
			// aapt resource value: 0x7F0101B5
			public const int actionIcon = 2130772405;
			
			// aapt resource value: 0x7F0100E8
			public const int actionLayout = 2130772200;
			
			// aapt resource value: 0x7F010082
			public const int actionMenuTextAppearance = 2130772098;
			
			// aapt resource value: 0x7F010083
			public const int actionMenuTextColor = 2130772099;
			
			// aapt resource value: 0x7F010086
			public const int actionModeBackground = 2130772102;
			
			// aapt resource value: 0x7F010085
			public const int actionModeCloseButtonStyle = 2130772101;
			
			// aapt resource value: 0x7F010088
			public const int actionModeCloseDrawable = 2130772104;
			
			// aapt resource value: 0x7F01008A
			public const int actionModeCopyDrawable = 2130772106;
			
			// aapt resource value: 0x7F010089
			public const int actionModeCutDrawable = 2130772105;
			
			// aapt resource value: 0x7F01008E
			public const int actionModeFindDrawable = 2130772110;
			
			// aapt resource value: 0x7F01008B
			public const int actionModePasteDrawable = 2130772107;
			
			// aapt resource value: 0x7F010090
			public const int actionModePopupWindowStyle = 2130772112;
			
			// aapt resource value: 0x7F01008C
			public const int actionModeSelectAllDrawable = 2130772108;
			
			// aapt resource value: 0x7F01008D
			public const int actionModeShareDrawable = 2130772109;
			
			// aapt resource value: 0x7F010087
			public const int actionModeSplitBackground = 2130772103;
			
			// aapt resource value: 0x7F010084
			public const int actionModeStyle = 2130772100;
			
			// aapt resource value: 0x7F01008F
			public const int actionModeWebSearchDrawable = 2130772111;
			
			// aapt resource value: 0x7F010078
			public const int actionOverflowButtonStyle = 2130772088;
			
			// aapt resource value: 0x7F010079
			public const int actionOverflowMenuStyle = 2130772089;
			
			// aapt resource value: 0x7F0100EA
			public const int actionProviderClass = 2130772202;
			
			// aapt resource value: 0x7F0101B6
			public const int actionType = 2130772406;
			
			// aapt resource value: 0x7F0100E9
			public const int actionViewClass = 2130772201;
			
			// aapt resource value: 0x7F0100A2
			public const int activityChooserViewStyle = 2130772130;
			
			// aapt resource value: 0x7F010137
			public const int adSize = 2130772279;
			
			// aapt resource value: 0x7F010138
			public const int adSizes = 2130772280;
			
			// aapt resource value: 0x7F010139
			public const int adUnitId = 2130772281;
			
			// aapt resource value: 0x7F0101B7
			public const int additional = 2130772407;
			
			// aapt resource value: 0x7F0100C5
			public const int alertDialogButtonGroupStyle = 2130772165;
			
			// aapt resource value: 0x7F0100C6
			public const int alertDialogCenterButtons = 2130772166;
			
			// aapt resource value: 0x7F0100C4
			public const int alertDialogStyle = 2130772164;
			
			// aapt resource value: 0x7F0100C7
			public const int alertDialogTheme = 2130772167;
			
			// aapt resource value: 0x7F0100D9
			public const int allowStacking = 2130772185;
			
			// aapt resource value: 0x7F01014D
			public const int appTheme = 2130772301;
			
			// aapt resource value: 0x7F0100E0
			public const int arrowHeadLength = 2130772192;
			
			// aapt resource value: 0x7F0100E1
			public const int arrowShaftLength = 2130772193;
			
			// aapt resource value: 0x7F0100CC
			public const int autoCompleteTextViewStyle = 2130772172;
			
			// aapt resource value: 0x7F010051
			public const int background = 2130772049;
			
			// aapt resource value: 0x7F010053
			public const int backgroundSplit = 2130772051;
			
			// aapt resource value: 0x7F010052
			public const int backgroundStacked = 2130772050;
			
			// aapt resource value: 0x7F010114
			public const int backgroundTint = 2130772244;
			
			// aapt resource value: 0x7F010115
			public const int backgroundTintMode = 2130772245;
			
			// aapt resource value: 0x7F0100E2
			public const int barLength = 2130772194;
			
			// aapt resource value: 0x7F010004
			public const int behavior_hideable = 2130771972;
			
			// aapt resource value: 0x7F01002A
			public const int behavior_overlapTop = 2130772010;
			
			// aapt resource value: 0x7F010003
			public const int behavior_peekHeight = 2130771971;
			
			// aapt resource value: 0x7F010020
			public const int borderWidth = 2130772000;
			
			// aapt resource value: 0x7F01009F
			public const int borderlessButtonStyle = 2130772127;
			
			// aapt resource value: 0x7F0101B8
			public const int bottomBorderEnabled = 2130772408;
			
			// aapt resource value: 0x7F01001A
			public const int bottomSheetDialogTheme = 2130771994;
			
			// aapt resource value: 0x7F01001B
			public const int bottomSheetStyle = 2130771995;
			
			// aapt resource value: 0x7F01009C
			public const int buttonBarButtonStyle = 2130772124;
			
			// aapt resource value: 0x7F0100CA
			public const int buttonBarNegativeButtonStyle = 2130772170;
			
			// aapt resource value: 0x7F0100CB
			public const int buttonBarNeutralButtonStyle = 2130772171;
			
			// aapt resource value: 0x7F0100C9
			public const int buttonBarPositiveButtonStyle = 2130772169;
			
			// aapt resource value: 0x7F01009B
			public const int buttonBarStyle = 2130772123;
			
			// aapt resource value: 0x7F010064
			public const int buttonPanelSideLayout = 2130772068;
			
			// aapt resource value: 0x7F0100CD
			public const int buttonStyle = 2130772173;
			
			// aapt resource value: 0x7F0100CE
			public const int buttonStyleSmall = 2130772174;
			
			// aapt resource value: 0x7F0100DA
			public const int buttonTint = 2130772186;
			
			// aapt resource value: 0x7F0100DB
			public const int buttonTintMode = 2130772187;
			
			// aapt resource value: 0x7F010154
			public const int buyButtonAppearance = 2130772308;
			
			// aapt resource value: 0x7F010151
			public const int buyButtonHeight = 2130772305;
			
			// aapt resource value: 0x7F010153
			public const int buyButtonText = 2130772307;
			
			// aapt resource value: 0x7F010152
			public const int buyButtonWidth = 2130772306;
			
			// aapt resource value: 0x7F01013E
			public const int cameraBearing = 2130772286;
			
			// aapt resource value: 0x7F01013F
			public const int cameraTargetLat = 2130772287;
			
			// aapt resource value: 0x7F010140
			public const int cameraTargetLng = 2130772288;
			
			// aapt resource value: 0x7F010141
			public const int cameraTilt = 2130772289;
			
			// aapt resource value: 0x7F010142
			public const int cameraZoom = 2130772290;
			
			// aapt resource value: 0x7F010124
			public const int cardBackgroundColor = 2130772260;
			
			// aapt resource value: 0x7F010125
			public const int cardCornerRadius = 2130772261;
			
			// aapt resource value: 0x7F010126
			public const int cardElevation = 2130772262;
			
			// aapt resource value: 0x7F010127
			public const int cardMaxElevation = 2130772263;
			
			// aapt resource value: 0x7F010129
			public const int cardPreventCornerOverlap = 2130772265;
			
			// aapt resource value: 0x7F010128
			public const int cardUseCompatPadding = 2130772264;
			
			// aapt resource value: 0x7F010162
			public const int centered = 2130772322;
			
			// aapt resource value: 0x7F0100CF
			public const int checkboxStyle = 2130772175;
			
			// aapt resource value: 0x7F0100D0
			public const int checkedTextViewStyle = 2130772176;
			
			// aapt resource value: 0x7F01013C
			public const int circleCrop = 2130772284;
			
			// aapt resource value: 0x7F01016D
			public const int clipPadding = 2130772333;
			
			// aapt resource value: 0x7F0100F2
			public const int closeIcon = 2130772210;
			
			// aapt resource value: 0x7F010061
			public const int closeItemLayout = 2130772065;
			
			// aapt resource value: 0x7F01010B
			public const int collapseContentDescription = 2130772235;
			
			// aapt resource value: 0x7F01010A
			public const int collapseIcon = 2130772234;
			
			// aapt resource value: 0x7F010011
			public const int collapsedTitleGravity = 2130771985;
			
			// aapt resource value: 0x7F01000D
			public const int collapsedTitleTextAppearance = 2130771981;
			
			// aapt resource value: 0x7F0100DC
			public const int color = 2130772188;
			
			// aapt resource value: 0x7F0100BD
			public const int colorAccent = 2130772157;
			
			// aapt resource value: 0x7F0100C1
			public const int colorButtonNormal = 2130772161;
			
			// aapt resource value: 0x7F0100BF
			public const int colorControlActivated = 2130772159;
			
			// aapt resource value: 0x7F0100C0
			public const int colorControlHighlight = 2130772160;
			
			// aapt resource value: 0x7F0100BE
			public const int colorControlNormal = 2130772158;
			
			// aapt resource value: 0x7F0100BB
			public const int colorPrimary = 2130772155;
			
			// aapt resource value: 0x7F0100BC
			public const int colorPrimaryDark = 2130772156;
			
			// aapt resource value: 0x7F0100C2
			public const int colorSwitchThumbNormal = 2130772162;
			
			// aapt resource value: 0x7F0100F7
			public const int commitIcon = 2130772215;
			
			// aapt resource value: 0x7F01005C
			public const int contentInsetEnd = 2130772060;
			
			// aapt resource value: 0x7F01005D
			public const int contentInsetLeft = 2130772061;
			
			// aapt resource value: 0x7F01005E
			public const int contentInsetRight = 2130772062;
			
			// aapt resource value: 0x7F01005B
			public const int contentInsetStart = 2130772059;
			
			// aapt resource value: 0x7F01012A
			public const int contentPadding = 2130772266;
			
			// aapt resource value: 0x7F01012E
			public const int contentPaddingBottom = 2130772270;
			
			// aapt resource value: 0x7F01012B
			public const int contentPaddingLeft = 2130772267;
			
			// aapt resource value: 0x7F01012C
			public const int contentPaddingRight = 2130772268;
			
			// aapt resource value: 0x7F01012D
			public const int contentPaddingTop = 2130772269;
			
			// aapt resource value: 0x7F01000E
			public const int contentScrim = 2130771982;
			
			// aapt resource value: 0x7F0100C3
			public const int controlBackground = 2130772163;
			
			// aapt resource value: 0x7F0101BA
			public const int cornerRadius = 2130772410;
			
			// aapt resource value: 0x7F0101B9
			public const int corners = 2130772409;
			
			// aapt resource value: 0x7F010040
			public const int counterEnabled = 2130772032;
			
			// aapt resource value: 0x7F010041
			public const int counterMaxLength = 2130772033;
			
			// aapt resource value: 0x7F010043
			public const int counterOverflowTextAppearance = 2130772035;
			
			// aapt resource value: 0x7F010042
			public const int counterTextAppearance = 2130772034;
			
			// aapt resource value: 0x7F010054
			public const int customNavigationLayout = 2130772052;
			
			// aapt resource value: 0x7F0101B3
			public const int defaultImage = 2130772403;
			
			// aapt resource value: 0x7F0100F1
			public const int defaultQueryHint = 2130772209;
			
			// aapt resource value: 0x7F010094
			public const int dialogPreferredPadding = 2130772116;
			
			// aapt resource value: 0x7F010093
			public const int dialogTheme = 2130772115;
			
			// aapt resource value: 0x7F01004A
			public const int displayOptions = 2130772042;
			
			// aapt resource value: 0x7F010050
			public const int divider = 2130772048;
			
			// aapt resource value: 0x7F0100A1
			public const int dividerHorizontal = 2130772129;
			
			// aapt resource value: 0x7F0100E6
			public const int dividerPadding = 2130772198;
			
			// aapt resource value: 0x7F0100A0
			public const int dividerVertical = 2130772128;
			
			// aapt resource value: 0x7F0100DE
			public const int drawableSize = 2130772190;
			
			// aapt resource value: 0x7F010045
			public const int drawerArrowStyle = 2130772037;
			
			// aapt resource value: 0x7F0100B3
			public const int dropDownListViewStyle = 2130772147;
			
			// aapt resource value: 0x7F010097
			public const int dropdownListPreferredItemHeight = 2130772119;
			
			// aapt resource value: 0x7F0100A8
			public const int editTextBackground = 2130772136;
			
			// aapt resource value: 0x7F0100A7
			public const int editTextColor = 2130772135;
			
			// aapt resource value: 0x7F0100D1
			public const int editTextStyle = 2130772177;
			
			// aapt resource value: 0x7F0101BF
			public const int elementsSpacing = 2130772415;
			
			// aapt resource value: 0x7F01005F
			public const int elevation = 2130772063;
			
			// aapt resource value: 0x7F01014E
			public const int environment = 2130772302;
			
			// aapt resource value: 0x7F01003E
			public const int errorEnabled = 2130772030;
			
			// aapt resource value: 0x7F01003F
			public const int errorTextAppearance = 2130772031;
			
			// aapt resource value: 0x7F010063
			public const int expandActivityOverflowButtonDrawable = 2130772067;
			
			// aapt resource value: 0x7F010000
			public const int expanded = 2130771968;
			
			// aapt resource value: 0x7F010012
			public const int expandedTitleGravity = 2130771986;
			
			// aapt resource value: 0x7F010007
			public const int expandedTitleMargin = 2130771975;
			
			// aapt resource value: 0x7F01000B
			public const int expandedTitleMarginBottom = 2130771979;
			
			// aapt resource value: 0x7F01000A
			public const int expandedTitleMarginEnd = 2130771978;
			
			// aapt resource value: 0x7F010008
			public const int expandedTitleMarginStart = 2130771976;
			
			// aapt resource value: 0x7F010009
			public const int expandedTitleMarginTop = 2130771977;
			
			// aapt resource value: 0x7F01000C
			public const int expandedTitleTextAppearance = 2130771980;
			
			// aapt resource value: 0x7F010136
			public const int externalRouteEnabledDrawable = 2130772278;
			
			// aapt resource value: 0x7F01001E
			public const int fabSize = 2130771998;
			
			// aapt resource value: 0x7F010179
			public const int fadeDelay = 2130772345;
			
			// aapt resource value: 0x7F01017A
			public const int fadeLength = 2130772346;
			
			// aapt resource value: 0x7F010178
			public const int fades = 2130772344;
			
			// aapt resource value: 0x7F010166
			public const int fillColor = 2130772326;
			
			// aapt resource value: 0x7F01016E
			public const int footerColor = 2130772334;
			
			// aapt resource value: 0x7F010171
			public const int footerIndicatorHeight = 2130772337;
			
			// aapt resource value: 0x7F010170
			public const int footerIndicatorStyle = 2130772336;
			
			// aapt resource value: 0x7F010172
			public const int footerIndicatorUnderlinePadding = 2130772338;
			
			// aapt resource value: 0x7F01016F
			public const int footerLineHeight = 2130772335;
			
			// aapt resource value: 0x7F010173
			public const int footerPadding = 2130772339;
			
			// aapt resource value: 0x7F010022
			public const int foregroundInsidePadding = 2130772002;
			
			// aapt resource value: 0x7F010150
			public const int fragmentMode = 2130772304;
			
			// aapt resource value: 0x7F01014F
			public const int fragmentStyle = 2130772303;
			
			// aapt resource value: 0x7F0100DF
			public const int gapBetweenBars = 2130772191;
			
			// aapt resource value: 0x7F01016C
			public const int gapWidth = 2130772332;
			
			// aapt resource value: 0x7F0100F3
			public const int goIcon = 2130772211;
			
			// aapt resource value: 0x7F010028
			public const int headerLayout = 2130772008;
			
			// aapt resource value: 0x7F010046
			public const int height = 2130772038;
			
			// aapt resource value: 0x7F01005A
			public const int hideOnContentScroll = 2130772058;
			
			// aapt resource value: 0x7F010044
			public const int hintAnimationEnabled = 2130772036;
			
			// aapt resource value: 0x7F01003D
			public const int hintEnabled = 2130772029;
			
			// aapt resource value: 0x7F01003C
			public const int hintTextAppearance = 2130772028;
			
			// aapt resource value: 0x7F010099
			public const int homeAsUpIndicator = 2130772121;
			
			// aapt resource value: 0x7F010055
			public const int homeLayout = 2130772053;
			
			// aapt resource value: 0x7F01018F
			public const int hs__acceptButtonIconColor = 2130772367;
			
			// aapt resource value: 0x7F0101AC
			public const int hs__actionBarCompatTextColorPrimary = 2130772396;
			
			// aapt resource value: 0x7F010189
			public const int hs__actionButtonIconColor = 2130772361;
			
			// aapt resource value: 0x7F01018A
			public const int hs__actionButtonNotificationIconColor = 2130772362;
			
			// aapt resource value: 0x7F01018B
			public const int hs__actionButtonNotificationTextColor = 2130772363;
			
			// aapt resource value: 0x7F0101AA
			public const int hs__actionbarCompatItemBaseStyle = 2130772394;
			
			// aapt resource value: 0x7F0101AB
			public const int hs__actionbarCompatProgressIndicatorStyle = 2130772395;
			
			// aapt resource value: 0x7F0101A9
			public const int hs__actionbarCompatTitleStyle = 2130772393;
			
			// aapt resource value: 0x7F010195
			public const int hs__adminChatBubbleColor = 2130772373;
			
			// aapt resource value: 0x7F01019B
			public const int hs__attachScreenshotActionButtonIcon = 2130772379;
			
			// aapt resource value: 0x7F010193
			public const int hs__attachScreenshotButtonIconColor = 2130772371;
			
			// aapt resource value: 0x7F01018C
			public const int hs__buttonCompoundDrawableIconColor = 2130772364;
			
			// aapt resource value: 0x7F0101A1
			public const int hs__chatBubbleAdminBackground = 2130772385;
			
			// aapt resource value: 0x7F010188
			public const int hs__chatBubbleSeparatorColor = 2130772360;
			
			// aapt resource value: 0x7F0101A2
			public const int hs__chatBubbleUserBackground = 2130772386;
			
			// aapt resource value: 0x7F0101A6
			public const int hs__contactUsButtonStyle = 2130772390;
			
			// aapt resource value: 0x7F010186
			public const int hs__contentSeparatorColor = 2130772358;
			
			// aapt resource value: 0x7F01019D
			public const int hs__conversationActionButtonIcon = 2130772381;
			
			// aapt resource value: 0x7F01019E
			public const int hs__conversationNotificationActionButtonIcon = 2130772382;
			
			// aapt resource value: 0x7F010197
			public const int hs__csatDialogBackgroundColor = 2130772375;
			
			// aapt resource value: 0x7F010198
			public const int hs__downloadAttachmentButtonIconColor = 2130772376;
			
			// aapt resource value: 0x7F010187
			public const int hs__faqFooterSeparatorColor = 2130772359;
			
			// aapt resource value: 0x7F0101A7
			public const int hs__faqHelpfulButtonStyle = 2130772391;
			
			// aapt resource value: 0x7F010191
			public const int hs__faqHelpfulButtonTextColor = 2130772369;
			
			// aapt resource value: 0x7F0101A8
			public const int hs__faqUnhelpfulButtonStyle = 2130772392;
			
			// aapt resource value: 0x7F010192
			public const int hs__faqUnhelpfulButtonTextColor = 2130772370;
			
			// aapt resource value: 0x7F010184
			public const int hs__faqsFooterBackgroundColor = 2130772356;
			
			// aapt resource value: 0x7F0101A5
			public const int hs__faqsListItemStyle = 2130772389;
			
			// aapt resource value: 0x7F010183
			public const int hs__faqsPagerTabStripIndicatorColor = 2130772355;
			
			// aapt resource value: 0x7F0101A4
			public const int hs__faqsPagerTabStripStyle = 2130772388;
			
			// aapt resource value: 0x7F010199
			public const int hs__launchAttachmentButtonIconColor = 2130772377;
			
			// aapt resource value: 0x7F010185
			public const int hs__messagesTextColor = 2130772357;
			
			// aapt resource value: 0x7F010190
			public const int hs__rejectButtonIconColor = 2130772368;
			
			// aapt resource value: 0x7F010194
			public const int hs__reviewButtonIconColor = 2130772372;
			
			// aapt resource value: 0x7F01019C
			public const int hs__searchActionButtonIcon = 2130772380;
			
			// aapt resource value: 0x7F01019A
			public const int hs__searchHighlightColor = 2130772378;
			
			// aapt resource value: 0x7F0101A0
			public const int hs__searchOnNewConversationDoneActionButtonIcon = 2130772384;
			
			// aapt resource value: 0x7F0101A3
			public const int hs__selectableItemBackground = 2130772387;
			
			// aapt resource value: 0x7F01018E
			public const int hs__sendMessageButtonActiveIconColor = 2130772366;
			
			// aapt resource value: 0x7F01018D
			public const int hs__sendMessageButtonIconColor = 2130772365;
			
			// aapt resource value: 0x7F01019F
			public const int hs__startConversationActionButtonIcon = 2130772383;
			
			// aapt resource value: 0x7F010196
			public const int hs__userChatBubbleColor = 2130772374;
			
			// aapt resource value: 0x7F01004E
			public const int icon = 2130772046;
			
			// aapt resource value: 0x7F0100EF
			public const int iconifiedByDefault = 2130772207;
			
			// aapt resource value: 0x7F01013B
			public const int imageAspectRatio = 2130772283;
			
			// aapt resource value: 0x7F01013A
			public const int imageAspectRatioAdjust = 2130772282;
			
			// aapt resource value: 0x7F0100A9
			public const int imageButtonStyle = 2130772137;
			
			// aapt resource value: 0x7F010057
			public const int indeterminateProgressStyle = 2130772055;
			
			// aapt resource value: 0x7F010062
			public const int initialActivityCount = 2130772066;
			
			// aapt resource value: 0x7F010029
			public const int insetForeground = 2130772009;
			
			// aapt resource value: 0x7F010047
			public const int isLightTheme = 2130772039;
			
			// aapt resource value: 0x7F010026
			public const int itemBackground = 2130772006;
			
			// aapt resource value: 0x7F0101B2
			public const int itemHeight = 2130772402;
			
			// aapt resource value: 0x7F010024
			public const int itemIconTint = 2130772004;
			
			// aapt resource value: 0x7F010059
			public const int itemPadding = 2130772057;
			
			// aapt resource value: 0x7F010027
			public const int itemTextAppearance = 2130772007;
			
			// aapt resource value: 0x7F010025
			public const int itemTextColor = 2130772005;
			
			// aapt resource value: 0x7F010014
			public const int keylines = 2130771988;
			
			// aapt resource value: 0x7F0100EE
			public const int layout = 2130772206;
			
			// aapt resource value: 0x7F010116
			public const int layoutManager = 2130772246;
			
			// aapt resource value: 0x7F010017
			public const int layout_anchor = 2130771991;
			
			// aapt resource value: 0x7F010019
			public const int layout_anchorGravity = 2130771993;
			
			// aapt resource value: 0x7F010123
			public const int layout_aspectRatio = 2130772259;
			
			// aapt resource value: 0x7F010016
			public const int layout_behavior = 2130771990;
			
			// aapt resource value: 0x7F010005
			public const int layout_collapseMode = 2130771973;
			
			// aapt resource value: 0x7F010006
			public const int layout_collapseParallaxMultiplier = 2130771974;
			
			// aapt resource value: 0x7F0101C0
			public const int layout_equalHeightTo = 2130772416;
			
			// aapt resource value: 0x7F0101C1
			public const int layout_equalWidthTo = 2130772417;
			
			// aapt resource value: 0x7F01011B
			public const int layout_heightPercent = 2130772251;
			
			// aapt resource value: 0x7F010018
			public const int layout_keyline = 2130771992;
			
			// aapt resource value: 0x7F010120
			public const int layout_marginBottomPercent = 2130772256;
			
			// aapt resource value: 0x7F010122
			public const int layout_marginEndPercent = 2130772258;
			
			// aapt resource value: 0x7F01011D
			public const int layout_marginLeftPercent = 2130772253;
			
			// aapt resource value: 0x7F01011C
			public const int layout_marginPercent = 2130772252;
			
			// aapt resource value: 0x7F01011F
			public const int layout_marginRightPercent = 2130772255;
			
			// aapt resource value: 0x7F010121
			public const int layout_marginStartPercent = 2130772257;
			
			// aapt resource value: 0x7F01011E
			public const int layout_marginTopPercent = 2130772254;
			
			// aapt resource value: 0x7F010001
			public const int layout_scrollFlags = 2130771969;
			
			// aapt resource value: 0x7F010002
			public const int layout_scrollInterpolator = 2130771970;
			
			// aapt resource value: 0x7F01011A
			public const int layout_widthPercent = 2130772250;
			
			// aapt resource value: 0x7F010174
			public const int linePosition = 2130772340;
			
			// aapt resource value: 0x7F01016B
			public const int lineWidth = 2130772331;
			
			// aapt resource value: 0x7F0100BA
			public const int listChoiceBackgroundIndicator = 2130772154;
			
			// aapt resource value: 0x7F010095
			public const int listDividerAlertDialog = 2130772117;
			
			// aapt resource value: 0x7F010068
			public const int listItemLayout = 2130772072;
			
			// aapt resource value: 0x7F010065
			public const int listLayout = 2130772069;
			
			// aapt resource value: 0x7F0100B4
			public const int listPopupWindowStyle = 2130772148;
			
			// aapt resource value: 0x7F0100AE
			public const int listPreferredItemHeight = 2130772142;
			
			// aapt resource value: 0x7F0100B0
			public const int listPreferredItemHeightLarge = 2130772144;
			
			// aapt resource value: 0x7F0100AF
			public const int listPreferredItemHeightSmall = 2130772143;
			
			// aapt resource value: 0x7F0100B1
			public const int listPreferredItemPaddingLeft = 2130772145;
			
			// aapt resource value: 0x7F0100B2
			public const int listPreferredItemPaddingRight = 2130772146;
			
			// aapt resource value: 0x7F010143
			public const int liteMode = 2130772291;
			
			// aapt resource value: 0x7F01004F
			public const int logo = 2130772047;
			
			// aapt resource value: 0x7F01010E
			public const int logoDescription = 2130772238;
			
			// aapt resource value: 0x7F01013D
			public const int mapType = 2130772285;
			
			// aapt resource value: 0x7F010157
			public const int maskedWalletDetailsBackground = 2130772311;
			
			// aapt resource value: 0x7F010159
			public const int maskedWalletDetailsButtonBackground = 2130772313;
			
			// aapt resource value: 0x7F010158
			public const int maskedWalletDetailsButtonTextAppearance = 2130772312;
			
			// aapt resource value: 0x7F010156
			public const int maskedWalletDetailsHeaderTextAppearance = 2130772310;
			
			// aapt resource value: 0x7F01015B
			public const int maskedWalletDetailsLogoImageType = 2130772315;
			
			// aapt resource value: 0x7F01015A
			public const int maskedWalletDetailsLogoTextColor = 2130772314;
			
			// aapt resource value: 0x7F010155
			public const int maskedWalletDetailsTextAppearance = 2130772309;
			
			// aapt resource value: 0x7F01002B
			public const int maxActionInlineWidth = 2130772011;
			
			// aapt resource value: 0x7F010109
			public const int maxButtonHeight = 2130772233;
			
			// aapt resource value: 0x7F0101BE
			public const int maxHeight = 2130772414;
			
			// aapt resource value: 0x7F0101BD
			public const int maxWidth = 2130772413;
			
			// aapt resource value: 0x7F0100E4
			public const int measureWithLargestChild = 2130772196;
			
			// aapt resource value: 0x7F01012F
			public const int mediaRouteButtonStyle = 2130772271;
			
			// aapt resource value: 0x7F010130
			public const int mediaRouteConnectingDrawable = 2130772272;
			
			// aapt resource value: 0x7F010131
			public const int mediaRouteOffDrawable = 2130772273;
			
			// aapt resource value: 0x7F010132
			public const int mediaRouteOnDrawable = 2130772274;
			
			// aapt resource value: 0x7F010133
			public const int mediaRoutePauseDrawable = 2130772275;
			
			// aapt resource value: 0x7F010134
			public const int mediaRoutePlayDrawable = 2130772276;
			
			// aapt resource value: 0x7F010135
			public const int mediaRouteSettingsDrawable = 2130772277;
			
			// aapt resource value: 0x7F010023
			public const int menu = 2130772003;
			
			// aapt resource value: 0x7F010066
			public const int multiChoiceItemLayout = 2130772070;
			
			// aapt resource value: 0x7F01010D
			public const int navigationContentDescription = 2130772237;
			
			// aapt resource value: 0x7F01010C
			public const int navigationIcon = 2130772236;
			
			// aapt resource value: 0x7F010049
			public const int navigationMode = 2130772041;
			
			// aapt resource value: 0x7F0100EC
			public const int overlapAnchor = 2130772204;
			
			// aapt resource value: 0x7F010112
			public const int paddingEnd = 2130772242;
			
			// aapt resource value: 0x7F010111
			public const int paddingStart = 2130772241;
			
			// aapt resource value: 0x7F010167
			public const int pageColor = 2130772327;
			
			// aapt resource value: 0x7F0100B7
			public const int panelBackground = 2130772151;
			
			// aapt resource value: 0x7F0100B9
			public const int panelMenuListTheme = 2130772153;
			
			// aapt resource value: 0x7F0100B8
			public const int panelMenuListWidth = 2130772152;
			
			// aapt resource value: 0x7F0100A5
			public const int popupMenuStyle = 2130772133;
			
			// aapt resource value: 0x7F010060
			public const int popupTheme = 2130772064;
			
			// aapt resource value: 0x7F0100A6
			public const int popupWindowStyle = 2130772134;
			
			// aapt resource value: 0x7F0100EB
			public const int preserveIconSpacing = 2130772203;
			
			// aapt resource value: 0x7F01001F
			public const int pressedTranslationZ = 2130771999;
			
			// aapt resource value: 0x7F010058
			public const int progressBarPadding = 2130772056;
			
			// aapt resource value: 0x7F010056
			public const int progressBarStyle = 2130772054;
			
			// aapt resource value: 0x7F0100F9
			public const int queryBackground = 2130772217;
			
			// aapt resource value: 0x7F0100F0
			public const int queryHint = 2130772208;
			
			// aapt resource value: 0x7F0100D2
			public const int radioButtonStyle = 2130772178;
			
			// aapt resource value: 0x7F010168
			public const int radius = 2130772328;
			
			// aapt resource value: 0x7F0100D3
			public const int ratingBarStyle = 2130772179;
			
			// aapt resource value: 0x7F0100D4
			public const int ratingBarStyleIndicator = 2130772180;
			
			// aapt resource value: 0x7F0100D5
			public const int ratingBarStyleSmall = 2130772181;
			
			// aapt resource value: 0x7F0101B1
			public const int renderLazy = 2130772401;
			
			// aapt resource value: 0x7F010118
			public const int reverseLayout = 2130772248;
			
			// aapt resource value: 0x7F01001D
			public const int rippleColor = 2130771997;
			
			// aapt resource value: 0x7F0100F5
			public const int searchHintIcon = 2130772213;
			
			// aapt resource value: 0x7F0100F4
			public const int searchIcon = 2130772212;
			
			// aapt resource value: 0x7F0100AD
			public const int searchViewStyle = 2130772141;
			
			// aapt resource value: 0x7F0100D6
			public const int seekBarStyle = 2130772182;
			
			// aapt resource value: 0x7F01009D
			public const int selectableItemBackground = 2130772125;
			
			// aapt resource value: 0x7F01009E
			public const int selectableItemBackgroundBorderless = 2130772126;
			
			// aapt resource value: 0x7F010175
			public const int selectedBold = 2130772341;
			
			// aapt resource value: 0x7F010163
			public const int selectedColor = 2130772323;
			
			// aapt resource value: 0x7F0100E7
			public const int showAsAction = 2130772199;
			
			// aapt resource value: 0x7F0100E5
			public const int showDividers = 2130772197;
			
			// aapt resource value: 0x7F010101
			public const int showText = 2130772225;
			
			// aapt resource value: 0x7F010067
			public const int singleChoiceItemLayout = 2130772071;
			
			// aapt resource value: 0x7F010169
			public const int snap = 2130772329;
			
			// aapt resource value: 0x7F010117
			public const int spanCount = 2130772247;
			
			// aapt resource value: 0x7F0100DD
			public const int spinBars = 2130772189;
			
			// aapt resource value: 0x7F010098
			public const int spinnerDropDownItemStyle = 2130772120;
			
			// aapt resource value: 0x7F0100D7
			public const int spinnerStyle = 2130772183;
			
			// aapt resource value: 0x7F010100
			public const int splitTrack = 2130772224;
			
			// aapt resource value: 0x7F0101BB
			public const int src = 2130772411;
			
			// aapt resource value: 0x7F010069
			public const int srcCompat = 2130772073;
			
			// aapt resource value: 0x7F010119
			public const int stackFromEnd = 2130772249;
			
			// aapt resource value: 0x7F0100ED
			public const int state_above_anchor = 2130772205;
			
			// aapt resource value: 0x7F010015
			public const int statusBarBackground = 2130771989;
			
			// aapt resource value: 0x7F01000F
			public const int statusBarScrim = 2130771983;
			
			// aapt resource value: 0x7F01016A
			public const int strokeColor = 2130772330;
			
			// aapt resource value: 0x7F010164
			public const int strokeWidth = 2130772324;
			
			// aapt resource value: 0x7F0100FA
			public const int submitBackground = 2130772218;
			
			// aapt resource value: 0x7F01004B
			public const int subtitle = 2130772043;
			
			// aapt resource value: 0x7F010103
			public const int subtitleTextAppearance = 2130772227;
			
			// aapt resource value: 0x7F010110
			public const int subtitleTextColor = 2130772240;
			
			// aapt resource value: 0x7F01004D
			public const int subtitleTextStyle = 2130772045;
			
			// aapt resource value: 0x7F0100F8
			public const int suggestionRowLayout = 2130772216;
			
			// aapt resource value: 0x7F0100FE
			public const int switchMinWidth = 2130772222;
			
			// aapt resource value: 0x7F0100FF
			public const int switchPadding = 2130772223;
			
			// aapt resource value: 0x7F0100D8
			public const int switchStyle = 2130772184;
			
			// aapt resource value: 0x7F0100FD
			public const int switchTextAppearance = 2130772221;
			
			// aapt resource value: 0x7F01002F
			public const int tabBackground = 2130772015;
			
			// aapt resource value: 0x7F01002E
			public const int tabContentStart = 2130772014;
			
			// aapt resource value: 0x7F010031
			public const int tabGravity = 2130772017;
			
			// aapt resource value: 0x7F01002C
			public const int tabIndicatorColor = 2130772012;
			
			// aapt resource value: 0x7F01002D
			public const int tabIndicatorHeight = 2130772013;
			
			// aapt resource value: 0x7F010033
			public const int tabMaxWidth = 2130772019;
			
			// aapt resource value: 0x7F010032
			public const int tabMinWidth = 2130772018;
			
			// aapt resource value: 0x7F010030
			public const int tabMode = 2130772016;
			
			// aapt resource value: 0x7F0101AE
			public const int tabOffset = 2130772398;
			
			// aapt resource value: 0x7F01003B
			public const int tabPadding = 2130772027;
			
			// aapt resource value: 0x7F01003A
			public const int tabPaddingBottom = 2130772026;
			
			// aapt resource value: 0x7F010039
			public const int tabPaddingEnd = 2130772025;
			
			// aapt resource value: 0x7F010037
			public const int tabPaddingStart = 2130772023;
			
			// aapt resource value: 0x7F010038
			public const int tabPaddingTop = 2130772024;
			
			// aapt resource value: 0x7F010036
			public const int tabSelectedTextColor = 2130772022;
			
			// aapt resource value: 0x7F010034
			public const int tabTextAppearance = 2130772020;
			
			// aapt resource value: 0x7F010035
			public const int tabTextColor = 2130772021;
			
			// aapt resource value: 0x7F0101BC
			public const int text = 2130772412;
			
			// aapt resource value: 0x7F01006A
			public const int textAllCaps = 2130772074;
			
			// aapt resource value: 0x7F010091
			public const int textAppearanceLargePopupMenu = 2130772113;
			
			// aapt resource value: 0x7F0100B5
			public const int textAppearanceListItem = 2130772149;
			
			// aapt resource value: 0x7F0100B6
			public const int textAppearanceListItemSmall = 2130772150;
			
			// aapt resource value: 0x7F0100AB
			public const int textAppearanceSearchResultSubtitle = 2130772139;
			
			// aapt resource value: 0x7F0100AA
			public const int textAppearanceSearchResultTitle = 2130772138;
			
			// aapt resource value: 0x7F010092
			public const int textAppearanceSmallPopupMenu = 2130772114;
			
			// aapt resource value: 0x7F0100C8
			public const int textColorAlertDialogListItem = 2130772168;
			
			// aapt resource value: 0x7F01001C
			public const int textColorError = 2130771996;
			
			// aapt resource value: 0x7F0100AC
			public const int textColorSearchUrl = 2130772140;
			
			// aapt resource value: 0x7F0101B0
			public const int texticon = 2130772400;
			
			// aapt resource value: 0x7F010113
			public const int theme = 2130772243;
			
			// aapt resource value: 0x7F0100E3
			public const int thickness = 2130772195;
			
			// aapt resource value: 0x7F0100FC
			public const int thumbTextPadding = 2130772220;
			
			// aapt resource value: 0x7F010048
			public const int title = 2130772040;
			
			// aapt resource value: 0x7F010013
			public const int titleEnabled = 2130771987;
			
			// aapt resource value: 0x7F010108
			public const int titleMarginBottom = 2130772232;
			
			// aapt resource value: 0x7F010106
			public const int titleMarginEnd = 2130772230;
			
			// aapt resource value: 0x7F010105
			public const int titleMarginStart = 2130772229;
			
			// aapt resource value: 0x7F010107
			public const int titleMarginTop = 2130772231;
			
			// aapt resource value: 0x7F010104
			public const int titleMargins = 2130772228;
			
			// aapt resource value: 0x7F010176
			public const int titlePadding = 2130772342;
			
			// aapt resource value: 0x7F010102
			public const int titleTextAppearance = 2130772226;
			
			// aapt resource value: 0x7F01010F
			public const int titleTextColor = 2130772239;
			
			// aapt resource value: 0x7F01004C
			public const int titleTextStyle = 2130772044;
			
			// aapt resource value: 0x7F010010
			public const int toolbarId = 2130771984;
			
			// aapt resource value: 0x7F0100A4
			public const int toolbarNavigationButtonStyle = 2130772132;
			
			// aapt resource value: 0x7F0100A3
			public const int toolbarStyle = 2130772131;
			
			// aapt resource value: 0x7F010177
			public const int topPadding = 2130772343;
			
			// aapt resource value: 0x7F0100FB
			public const int track = 2130772219;
			
			// aapt resource value: 0x7F010144
			public const int uiCompass = 2130772292;
			
			// aapt resource value: 0x7F01014C
			public const int uiMapToolbar = 2130772300;
			
			// aapt resource value: 0x7F010145
			public const int uiRotateGestures = 2130772293;
			
			// aapt resource value: 0x7F010146
			public const int uiScrollGestures = 2130772294;
			
			// aapt resource value: 0x7F010147
			public const int uiTiltGestures = 2130772295;
			
			// aapt resource value: 0x7F010148
			public const int uiZoomControls = 2130772296;
			
			// aapt resource value: 0x7F010149
			public const int uiZoomGestures = 2130772297;
			
			// aapt resource value: 0x7F010165
			public const int unselectedColor = 2130772325;
			
			// aapt resource value: 0x7F010021
			public const int useCompatPadding = 2130772001;
			
			// aapt resource value: 0x7F01014A
			public const int useViewLifecycle = 2130772298;
			
			// aapt resource value: 0x7F0100F6
			public const int voiceIcon = 2130772214;
			
			// aapt resource value: 0x7F01015C
			public const int vpiCirclePageIndicatorStyle = 2130772316;
			
			// aapt resource value: 0x7F01015D
			public const int vpiIconPageIndicatorStyle = 2130772317;
			
			// aapt resource value: 0x7F01015E
			public const int vpiLinePageIndicatorStyle = 2130772318;
			
			// aapt resource value: 0x7F010160
			public const int vpiTabPageIndicatorStyle = 2130772320;
			
			// aapt resource value: 0x7F01015F
			public const int vpiTitlePageIndicatorStyle = 2130772319;
			
			// aapt resource value: 0x7F010161
			public const int vpiUnderlinePageIndicatorStyle = 2130772321;
			
			// aapt resource value: 0x7F01006B
			public const int windowActionBar = 2130772075;
			
			// aapt resource value: 0x7F01006D
			public const int windowActionBarOverlay = 2130772077;
			
			// aapt resource value: 0x7F01006E
			public const int windowActionModeOverlay = 2130772078;
			
			// aapt resource value: 0x7F010072
			public const int windowFixedHeightMajor = 2130772082;
			
			// aapt resource value: 0x7F010070
			public const int windowFixedHeightMinor = 2130772080;
			
			// aapt resource value: 0x7F01006F
			public const int windowFixedWidthMajor = 2130772079;
			
			// aapt resource value: 0x7F010071
			public const int windowFixedWidthMinor = 2130772081;
			
			// aapt resource value: 0x7F010073
			public const int windowMinWidthMajor = 2130772083;
			
			// aapt resource value: 0x7F010074
			public const int windowMinWidthMinor = 2130772084;
			
			// aapt resource value: 0x7F01006C
			public const int windowNoTitle = 2130772076;
			
			// aapt resource value: 0x7F01014B
			public const int zOrderOnTop = 2130772299;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Boolean
		{
			
			// aapt resource value: 0x7F0A0003
			public const int abc_action_bar_embed_tabs = 2131558403;
			
			// aapt resource value: 0x7F0A0001
			public const int abc_action_bar_embed_tabs_pre_jb = 2131558401;
			
			// aapt resource value: 0x7F0A0004
			public const int abc_action_bar_expanded_action_views_exclusive = 2131558404;
			
			// aapt resource value: 0x7F0A0000
			public const int abc_allow_stacked_button_bar = 2131558400;
			
			// aapt resource value: 0x7F0A0005
			public const int abc_config_actionMenuItemAllCaps = 2131558405;
			
			// aapt resource value: 0x7F0A0002
			public const int abc_config_allowActionMenuItemTextWithIcon = 2131558402;
			
			// aapt resource value: 0x7F0A0006
			public const int abc_config_closeDialogWhenTouchOutside = 2131558406;
			
			// aapt resource value: 0x7F0A0007
			public const int abc_config_showMenuShortcutsWhenKeyboardPresent = 2131558407;
			
			// aapt resource value: 0x7F0A0008
			public const int default_circle_indicator_centered = 2131558408;
			
			// aapt resource value: 0x7F0A0009
			public const int default_circle_indicator_snap = 2131558409;
			
			// aapt resource value: 0x7F0A000A
			public const int default_line_indicator_centered = 2131558410;
			
			// aapt resource value: 0x7F0A000B
			public const int default_title_indicator_selected_bold = 2131558411;
			
			// aapt resource value: 0x7F0A000C
			public const int default_underline_indicator_fades = 2131558412;
			
			// aapt resource value: 0x7F0A000D
			public const int limit_to_single_line = 2131558413;
			
			// aapt resource value: 0x7F0A000E
			public const int conference_item_layout_overlap = 2131558414;
			
			// aapt resource value: 0x7F0A000F
			public const int sessionItem_layout_overlap = 2131558415;
			
			// aapt resource value: 0x7F0A0010
			public const int is_tablet = 2131558416;
			
			// aapt resource value: 0x7F0D0011
			public const int tablet = 2131558417;
			
			static Boolean()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean()
			{
			}
		}
	}
}
#pragma warning restore 1591
