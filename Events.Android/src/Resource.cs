#pragma warning disable 1591

namespace Events.Android
{
	public partial class Resource
	{
		public partial class Styleable
		{
			
			/// <summary>
			/// Public, static and not readonly: the field stays null until the static constructor
			/// runs. Any code can reassign it or change its elements, and that would affect every
			/// later reader.
			/// </summary>
			public static int[] ActionBar;
			
			public static int[] ActionBarLayout;
			
			public static int[] ActionMenuItemView;
			
			public static int[] ActionMode;
			
			public static int[] ActivityChooserView;
			
			public static int[] AdsAttrs;
			
			/// <summary>
			/// Has a single entry, so AdvertisementLayout_elementsSpacing, which is 0, is the only
			/// valid index.
			/// </summary>
			public static int[] AdvertisementLayout;
			/// <summary>
			/// A const is copied into calling code when that code is compiled and reading it does
			/// not run the static constructor, so this index is usable before the array itself is
			/// filled.
			/// </summary>
			public const int AdvertisementLayout_elementsSpacing = 0;
			
			public static int[] AlertDialog;
			
			public static int[] AppBarLayout;
			
			public static int[] AppBarLayout_LayoutParams;
			
			public static int[] AppCompatImageView;
			
			public static int[] AppCompatTextView;
			
			public static int[] AppCompatTheme;
			
			public static int[] BottomSheetBehavior_Params;
			
			public static int[] BoundedFrameLayout;
			
			public static int[] ButtonBarLayout;
			
			public static int[] CardView;
			
			/// <summary>
			/// Its array has nine entries, and the constants below cover every position from 0 to
			/// 8. CirclePageIndicator_strokeColor is the last one, so index 9 would be out of
			/// range.
			/// </summary>
			public static int[] CirclePageIndicator;
			/// <summary>
			/// The android_ prefix is part of the name only; the value is still a plain position in
			/// CirclePageIndicator. The same suffix can have another position in another array:
			/// android_background is 1 here but 0 in LinePageIndicator.
			/// </summary>
			public const int CirclePageIndicator_android_orientation = 0;
			public const int CirclePageIndicator_android_background = 1;
			public const int CirclePageIndicator_centered = 2;
			public const int CirclePageIndicator_strokeWidth = 3;
			public const int CirclePageIndicator_fillColor = 4;
			public const int CirclePageIndicator_pageColor = 5;
			public const int CirclePageIndicator_radius = 6;
			public const int CirclePageIndicator_snap = 7;
			public const int CirclePageIndicator_strokeColor = 8;
			
			public static int[] CollapsingAppBarLayout_LayoutParams;
			
			public static int[] CollapsingToolbarLayout;
			
			public static int[] CompoundButton;
			
			public static int[] CoordinatorLayout;
			
			public static int[] CoordinatorLayout_LayoutParams;
			
			public static int[] CroppedMvxImageView;
			
			public static int[] CustomFont;
			/// <summary>
			/// CustomFont holds one entry, so this constant is both its first and its last index.
			/// </summary>
			public const int CustomFont_typeface = 0;
			
			public static int[] DesignTheme;
			
			public static int[] DrawerArrowToggle;
			
			/// <summary>
			/// Two entries with two constants: layout_equalHeightTo at 0 and layout_equalWidthTo at
			/// 1. Swapping the order in the array without changing the constants would make each
			/// name read the other's entry.
			/// </summary>
			public static int[] EqualSizeLayout_Layout;
			public const int EqualSizeLayout_Layout_layout_equalHeightTo = 0;
			public const int EqualSizeLayout_Layout_layout_equalWidthTo = 1;
			
			public static int[] FloatingActionButton;
			
			public static int[] ForegroundLinearLayout;
			
			public static int[] TelmeriaTheme_Activity;
			
			public static int[] IconText;
			
			/// <summary>
			/// Seven entries, indexed 0 to 6 by the constants below, in the same order as the
			/// values in the array assignment in the static constructor.
			/// </summary>
			public static int[] LinePageIndicator;
			public const int LinePageIndicator_android_background = 0;
			public const int LinePageIndicator_centered = 1;
			public const int LinePageIndicator_selectedColor = 2;
			public const int LinePageIndicator_strokeWidth = 3;
			public const int LinePageIndicator_unselectedColor = 4;
			public const int LinePageIndicator_lineWidth = 5;
			public const int LinePageIndicator_gapWidth = 6;
			
			public static int[] LinearLayoutCompat;
			
			public static int[] LinearLayoutCompat_Layout;
			
			public static int[] ListPopupWindow;
			
			public static int[] LoadingImageView;
			
			public static int[] MapAttrs;
			
			public static int[] MediaRouteButton;
			
			public static int[] MenuGroup;
			
			public static int[] MenuItem;
			
			public static int[] MenuView;
			
			/// <summary>
			/// Two entries: MvxBind at 0 and MvxLang at 1.
			/// </summary>
			public static int[] MvxBinding;
			public const int MvxBinding_MvxBind = 0;
			public const int MvxBinding_MvxLang = 1;
			
			/// <summary>
			/// MvxControl, MvxExpandableListView, MvxImageView and MvxRecyclerView each hold one
			/// entry, so their single constant is 0.
			/// </summary>
			public static int[] MvxControl;
			public const int MvxControl_MvxTemplate = 0;
			
			public static int[] MvxExpandableListView;
			public const int MvxExpandableListView_MvxGroupItemTemplate = 0;
			
			public static int[] MvxImageView;
			public const int MvxImageView_MvxSource = 0;
			
			/// <summary>
			/// Two entries, with the item template at 0 and the drop-down item template at 1.
			/// </summary>
			public static int[] MvxListView;
			public const int MvxListView_MvxItemTemplate = 0;
			public const int MvxListView_MvxDropDownItemTemplate = 1;
			
			public static int[] MvxRecyclerView;
			public const int MvxRecyclerView_MvxTemplateSelector = 0;
			
			/// <summary>
			/// The constants for this array name positions 0 to 2.
			/// </summary>
			public static int[] NavigationHeader;
			public const int NavigationHeader_actionIcon = 0;
			public const int NavigationHeader_actionType = 1;
			public const int NavigationHeader_additionalType = 2;
			
			public static int[] NavigationView;
			
			public static int[] PathResolvingImageView;
			
			public static int[] PercentLayout_Layout;
			
			public static int[] PopupWindow;
			
			public static int[] PopupWindowBackgroundState;
			
			/// <summary>
			/// Five entries, indexed 0 to 4. Its first value also opens CirclePageIndicator's
			/// array, but there it is the value at android_orientation, which is 0 in both arrays.
			/// </summary>
			public static int[] RecyclerView;
			public const int RecyclerView_android_orientation = 0;
			public const int RecyclerView_layoutManager = 1;
			public const int RecyclerView_spanCount = 2;
			public const int RecyclerView_reverseLayout = 3;
			public const int RecyclerView_stackFromEnd = 4;
			
			public static int[] ReportItemSpeakerListView;
			
			public static int[] ScrimInsetsFrameLayout;
			
			public static int[] ScrollingViewBehavior_Params;
			
			public static int[] SearchView;
			
			public static int[] SlidingTabLayout;
			
			public static int[] SnackbarLayout;
			
			public static int[] SnappingHorizontalScrollView;
			
			public static int[] Spinner;
			
			public static int[] SwitchCompat;
			
			public static int[] TabItem;
			
			public static int[] TabLayout;
			
			public static int[] TextAppearance;
			
			public static int[] TextInputLayout;
			
			public static int[] Theme_TelmeriaCompat;
			
			/// <summary>
			/// The largest indexed set here: fifteen entries with constants 0 to 14, from
			/// android_textSize at 0 to topPadding at 14.
			/// </summary>
			public static int[] TitlePageIndicator;
			public const int TitlePageIndicator_android_textSize = 0;
			public const int TitlePageIndicator_android_textColor = 1;
			public const int TitlePageIndicator_android_background = 2;
			public const int TitlePageIndicator_selectedColor = 3;
			public const int TitlePageIndicator_clipPadding = 4;
			public const int TitlePageIndicator_footerColor = 5;
			public const int TitlePageIndicator_footerLineHeight = 6;
			public const int TitlePageIndicator_footerIndicatorStyle = 7;
			public const int TitlePageIndicator_footerIndicatorHeight = 8;
			public const int TitlePageIndicator_footerIndicatorUnderlinePadding = 9;
			public const int TitlePageIndicator_footerPadding = 10;
			public const int TitlePageIndicator_linePosition = 11;
			public const int TitlePageIndicator_selectedBold = 12;
			public const int TitlePageIndicator_titlePadding = 13;
			public const int TitlePageIndicator_topPadding = 14;
			
			public static int[] Toolbar;
			
			/// <summary>
			/// Five entries, indexed 0 to 4 by the constants below.
			/// </summary>
			public static int[] UnderlinePageIndicator;
			public const int UnderlinePageIndicator_android_background = 0;
			public const int UnderlinePageIndicator_selectedColor = 1;
			public const int UnderlinePageIndicator_fades = 2;
			public const int UnderlinePageIndicator_fadeDelay = 3;
			public const int UnderlinePageIndicator_fadeLength = 4;
			
			public static int[] View;
			
			public static int[] ViewBackgroundHelper;
			
			/// <summary>
			/// Six entries, with one constant for each indicator style, 0 to 5.
			/// </summary>
			public static int[] ViewPagerIndicator;
			public const int ViewPagerIndicator_vpiCirclePageIndicatorStyle = 0;
			public const int ViewPagerIndicator_vpiIconPageIndicatorStyle = 1;
			public const int ViewPagerIndicator_vpiLinePageIndicatorStyle = 2;
			public const int ViewPagerIndicator_vpiTitlePageIndicatorStyle = 3;
			public const int ViewPagerIndicator_vpiTabPageIndicatorStyle = 4;
			public const int ViewPagerIndicator_vpiUnderlinePageIndicatorStyle = 5;
			
			public static int[] ViewStubCompat;
			
			public static int[] WalletFragmentOptions;
			
			public static int[] WalletFragmentStyle;
			
			/// <summary>
			/// Two entries: image at 0 and title at 1.
			/// </summary>
			public static int[] WelcomeView;
			public const int WelcomeView_image = 0;
			public const int WelcomeView_title = 1;
			
			/// <summary>
			/// Runs once, before the first use of any static field of Styleable, and assigns every
			/// array in turn. Code that reads only the const indices never triggers it.
			/// </summary>
			static Styleable ()
			{
				// ActionBar gets 27 values. The same value can appear in several arrays, for
				// instance its last value is also in AppCompatTheme, so each array keeps its own
				// copy and its own positions.
				ActionBar = new int[] { 2130772038, 2130772040, 2130772041, 2130772042, 2130772043, 2130772044, 2130772045, 2130772046, 2130772047, 2130772048, 2130772049, 2130772050, 2130772051, 2130772052, 2130772053, 2130772054, 2130772055, 2130772056, 2130772057, 2130772058, 2130772059, 2130772060, 2130772061, 2130772062, 2130772063, 2130772064, 2130772121 };
				// ActionBarLayout, CoordinatorLayout_LayoutParams and LinearLayoutCompat_Layout
				// all start with the same value at index 0.
				ActionBarLayout = new int[] { 16842931 };
				ActionMenuItemView = new int[] { 16843071 };
				ActionMode = new int[] { 2130772038, 2130772044, 2130772045, 2130772049, 2130772051, 2130772065 };
				ActivityChooserView = new int[] { 2130772066, 2130772067 };
				AdsAttrs = new int[] { 2130772279, 2130772280, 2130772281 };
				AdvertisementLayout = new int[] { 2130772415 };
				AlertDialog = new int[] { 16842994, 2130772068, 2130772069, 2130772070, 2130772071, 2130772072 };
				// The last value here also appears in ActionBar, FloatingActionButton,
				// NavigationView and SnackbarLayout, at a different position in each.
				AppBarLayout = new int[] { 16842964, 2130771968, 2130772063 };
				AppBarLayout_LayoutParams = new int[] { 2130771969, 2130771970 };
				AppCompatImageView = new int[] { 16843033, 2130772073 };
				AppCompatTextView = new int[] { 16842804, 2130772074 };
				// The longest array in the class. No constants index it, so any reader must count
				// positions against this list, and inserting a value would shift every later
				// position.
				AppCompatTheme = new int[] { 16842839, 16842926, 2130772075, 2130772076, 2130772077, 2130772078, 2130772079, 2130772080, 2130772081, 2130772082, 2130772083, 2130772084, 2130772085, 2130772086, 2130772087, 2130772088, 2130772089, 2130772090, 2130772091, 2130772092, 2130772093, 2130772094, 2130772095, 2130772096, 2130772097, 2130772098, 2130772099, 2130772100, 2130772101, 2130772102, 2130772103, 2130772104, 2130772105, 2130772106, 2130772107, 2130772108, 2130772109, 2130772110, 2130772111, 2130772112, 2130772113, 2130772114, 2130772115, 2130772116, 2130772117, 2130772118, 2130772119, 2130772120, 2130772121, 2130772122, 2130772123, 2130772124, 2130772125, 2130772126, 2130772127, 2130772128, 2130772129, 2130772130, 2130772131, 2130772132, 2130772133, 2130772134, 2130772135, 2130772136, 2130772137, 2130772138, 2130772139, 2130772140, 2130772141, 2130772142, 2130772143, 2130772144, 2130772145, 2130772146, 2130772147, 2130772148, 2130772149, 2130772150, 2130772151, 2130772152, 2130772153, 2130772154, 2130772155, 2130772156, 2130772157, 2130772158, 2130772159, 2130772160, 2130772161, 2130772162, 2130772163, 2130772164, 2130772165, 2130772166, 2130772167, 2130772168, 2130772169, 2130772170, 2130772171, 2130772172, 2130772173, 2130772174, 2130772175, 2130772176, 2130772177, 2130772178, 2130772179, 2130772180, 2130772181, 2130772182, 2130772183, 2130772184 };
				BottomSheetBehavior_Params = new int[] { 2130771971, 2130771972 };
				BoundedFrameLayout = new int[] { 2130772413, 2130772414 };
				ButtonBarLayout = new int[] { 2130772185 };
				CardView = new int[] { 2130772260, 2130772261, 2130772262, 2130772263, 2130772264, 2130772265, 2130772266, 2130772267, 2130772268, 2130772269, 2130772270 };
				// Nine values, in the order that the CirclePageIndicator_ constants expect.
				CirclePageIndicator = new int[] { 16842948, 16842964, 2130772322, 2130772324, 2130772326, 2130772327, 2130772328, 2130772329, 2130772330 };
				CollapsingAppBarLayout_LayoutParams = new int[] { 2130771973, 2130771974 };
				CollapsingToolbarLayout = new int[] { 2130771975, 2130771976, 2130771977, 2130771978, 2130771979, 2130771980, 2130771981, 2130771982, 2130771983, 2130771984, 2130771985, 2130771986, 2130771987, 2130772040 };
				CompoundButton = new int[] { 16843015, 2130772186, 2130772187 };
				CoordinatorLayout = new int[] { 2130771988, 2130771989 };
				CoordinatorLayout_LayoutParams = new int[] { 16842931, 2130771990, 2130771991, 2130771992, 2130771993 };
				CroppedMvxImageView = new int[] { 2130772409, 2130772410 };
				CustomFont = new int[] { 2130772399 };
				DesignTheme = new int[] { 2130771994, 2130771995, 2130771996 };
				DrawerArrowToggle = new int[] { 2130772188, 2130772189, 2130772190, 2130772191, 2130772192, 2130772193, 2130772194, 2130772195 };
				// Two values, matching EqualSizeLayout_Layout_layout_equalHeightTo (0) and
				// EqualSizeLayout_Layout_layout_equalWidthTo (1).
				EqualSizeLayout_Layout = new int[] { 2130772416, 2130772417 };
				FloatingActionButton = new int[] { 2130771997, 2130771998, 2130771999, 2130772000, 2130772001, 2130772063, 2130772244, 2130772245 };
				ForegroundLinearLayout = new int[] { 16843017, 16843264, 2130772002 };
				TelmeriaTheme_Activity = new int[] { 2130772355, 2130772356, 2130772357, 2130772358, 2130772359, 2130772360, 2130772361, 2130772362, 2130772363, 2130772364, 2130772365, 2130772366, 2130772367, 2130772368, 2130772369, 2130772370, 2130772371, 2130772372, 2130772373, 2130772374, 2130772375, 2130772376, 2130772377, 2130772378, 2130772379, 2130772380, 2130772381, 2130772382, 2130772383, 2130772384, 2130772385, 2130772386, 2130772387, 2130772388, 2130772389, 2130772390, 2130772391, 2130772392 };
				IconText = new int[] { 2130772400 };
				// Seven values, in the order of the LinePageIndicator_ constants 0 to 6.
				LinePageIndicator = new int[] { 16842964, 2130772322, 2130772323, 2130772324, 2130772325, 2130772331, 2130772332 };
				LinearLayoutCompat = new int[] { 16842927, 16842948, 16843046, 16843047, 16843048, 2130772048, 2130772196, 2130772197, 2130772198 };
				LinearLayoutCompat_Layout = new int[] { 16842931, 16842996, 16842997, 16843137 };
				ListPopupWindow = new int[] { 16843436, 16843437 };
				LoadingImageView = new int[] { 2130772282, 2130772283, 2130772284 };
				MapAttrs = new int[] { 2130772285, 2130772286, 2130772287, 2130772288, 2130772289, 2130772290, 2130772291, 2130772292, 2130772293, 2130772294, 2130772295, 2130772296, 2130772297, 2130772298, 2130772299, 2130772300 };
				MediaRouteButton = new int[] { 16843071, 16843072, 2130772278 };
				MenuGroup = new int[] { 16842766, 16842960, 16843156, 16843230, 16843231, 16843232 };
				MenuItem = new int[] { 16842754, 16842766, 16842960, 16843014, 16843156, 16843230, 16843231, 16843233, 16843234, 16843235, 16843236, 16843237, 16843375, 2130772199, 2130772200, 2130772201, 2130772202 };
				MenuView = new int[] { 16842926, 16843052, 16843053, 16843054, 16843055, 16843056, 16843057, 2130772203 };
				// Two values, for MvxBinding_MvxBind (0) and MvxBinding_MvxLang (1).
				MvxBinding = new int[] { 2130772348, 2130772349 };
				MvxControl = new int[] { 2130772350 };
				MvxExpandableListView = new int[] { 2130772353 };
				MvxImageView = new int[] { 2130772354 };
				MvxListView = new int[] { 2130772351, 2130772352 };
				MvxRecyclerView = new int[] { 2130772347 };
				// Four values; the NavigationHeader_ constants index positions 0 to 2.
				NavigationHeader = new int[] { 2130772405, 2130772406, 2130772407, 2130772408 };
				NavigationView = new int[] { 16842964, 16842973, 16843039, 2130772003, 2130772004, 2130772005, 2130772006, 2130772007, 2130772008, 2130772063 };
				PathResolvingImageView = new int[] { 2130772403 };
				PercentLayout_Layout = new int[] { 2130772250, 2130772251, 2130772252, 2130772253, 2130772254, 2130772255, 2130772256, 2130772257, 2130772258, 2130772259 };
				PopupWindow = new int[] { 16843126, 2130772204 };
				PopupWindowBackgroundState = new int[] { 2130772205 };
				// Five values, matching RecyclerView_android_orientation (0) through
				// RecyclerView_stackFromEnd (4).
				RecyclerView = new int[] { 16842948, 2130772246, 2130772247, 2130772248, 2130772249 };
				ReportItemSpeakerListView = new int[] { 2130772401, 2130772402 };
				ScrimInsetsFrameLayout = new int[] { 2130772009 };
				ScrollingViewBehavior_Params = new int[] { 2130772010 };
				SearchView = new int[] { 16842970, 16843039, 16843296, 16843364, 2130772206, 2130772207, 2130772208, 2130772209, 2130772210, 2130772211, 2130772212, 2130772213, 2130772214, 2130772215, 2130772216, 2130772217, 2130772218 };
				SlidingTabLayout = new int[] { 2130772398 };
				SnackbarLayout = new int[] { 16843039, 2130772011, 2130772063 };
				SnappingHorizontalScrollView = new int[] { 2130772404 };
				Spinner = new int[] { 16842930, 16843126, 16843131, 16843362, 2130772064 };
				SwitchCompat = new int[] { 16843044, 16843045, 16843074, 2130772219, 2130772220, 2130772221, 2130772222, 2130772223, 2130772224, 2130772225 };
				TabItem = new int[] { 16842754, 16842994, 16843087 };
				TabLayout = new int[] { 2130772012, 2130772013, 2130772014, 2130772015, 2130772016, 2130772017, 2130772018, 2130772019, 2130772020, 2130772021, 2130772022, 2130772023, 2130772024, 2130772025, 2130772026, 2130772027 };
				TextAppearance = new int[] { 16842901, 16842902, 16842903, 16842904, 16843105, 16843106, 16843107, 16843108, 2130772074 };
				TextInputLayout = new int[] { 16842906, 16843088, 2130772028, 2130772029, 2130772030, 2130772031, 2130772032, 2130772033, 2130772034, 2130772035, 2130772036 };
				Theme_TelmeriaCompat = new int[] { 2130772393, 2130772394, 2130772395, 2130772396 };
				// Fifteen values, so TitlePageIndicator_topPadding, which is 14, reads the last
				// one.
				TitlePageIndicator = new int[] { 16842901, 16842904, 16842964, 2130772323, 2130772333, 2130772334, 2130772335, 2130772336, 2130772337, 2130772338, 2130772339, 2130772340, 2130772341, 2130772342, 2130772343 };
				Toolbar = new int[] { 16842927, 16843072, 2130772040, 2130772043, 2130772047, 2130772059, 2130772060, 2130772061, 2130772062, 2130772064, 2130772226, 2130772227, 2130772228, 2130772229, 2130772230, 2130772231, 2130772232, 2130772233, 2130772234, 2130772235, 2130772236, 2130772237, 2130772238, 2130772239, 2130772240 };
				// Five values, for the UnderlinePageIndicator_ constants 0 to 4.
				UnderlinePageIndicator = new int[] { 16842964, 2130772323, 2130772344, 2130772345, 2130772346 };
				View = new int[] { 16842752, 16842970, 2130772241, 2130772242, 2130772243 };
				ViewBackgroundHelper = new int[] { 16842964, 2130772244, 2130772245 };
				// Six values, one for each ViewPagerIndicator_ style constant from 0 to 5.
				ViewPagerIndicator = new int[] { 2130772316, 2130772317, 2130772318, 2130772319, 2130772320, 2130772321 };
				ViewStubCompat = new int[] { 16842960, 16842994, 16842995 };
				WalletFragmentOptions = new int[] { 2130772301, 2130772302, 2130772303, 2130772304 };
				WalletFragmentStyle = new int[] { 2130772305, 2130772306, 2130772307, 2130772308, 2130772309, 2130772310, 2130772311, 2130772312, 2130772313, 2130772314, 2130772315 };
				// Two values, read through WelcomeView_image (0) and WelcomeView_title (1).
				WelcomeView = new int[] { 2130772411, 2130772412 };
				// Called only after every array has been assigned, so the runtime's
				// ResourceIdManager works on the full set of fields. Moving it above any
				// assignment would leave that field still null when it runs.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}

			/// <summary>
			/// The private constructor keeps other code from creating instances, so Styleable is
			/// used only through its static members.
			/// </summary>
			private Styleable ()
			{
			}
		}
	}
}
#pragma warning restore 1591
