using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Host;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using Xunit;
using BindingFlags = System.Reflection.BindingFlags;

namespace Events.Tests
{
	/// <summary>
	/// The app's resource files against its code: every layout inflates with the ids its classes look up, every
	/// resource the code names resolves.
	/// </summary>
	[Collection ("app")]
	public sealed class ResourceTests
	{
		public ResourceTests ()
		{
			Device.AppAssembly = Droid.Assembly;
		}

		static readonly string Sources = Path.GetFullPath (Path.Combine (AppContext.BaseDirectory, "../../../../../Events.Android"));

		/// <summary>
		/// Layout -> what the app's classes look up in the view it gives. A dotted word is a class: its [InjectView]
		/// ids and, for an activity, the [MvxFragment] containers of the fragments it hosts; other words are the ids
		/// the classes ask FindViewById (or a fragment transaction) for. The classes with the layout in comments.
		/// </summary>
		static readonly Dictionary<string, string> Lookups = new Dictionary<string, string> {
			// activities
			{ "navigation_drawer_layout", "drawerLayout toolbarLayout navigation_menu_list navigation_drawer content fragment_holder" }, // ConferencePresentationView (every panel in content) + AndroidViewPresenter
			{ "navigation_drawer_header", "text_stub image_stub" }, // InflatableMenuHeaderView
			{ "navigation_drawer_footer", "footerImage logoContainer" }, // ConferencePresentationView
			{ "FragmentHost", "Views.FragmentHostActivity" },
			{ "MultiEventListView", "Views.MultiEventList.MultiEventListActivity" },
			{ "RecyclerConferenceItemView", "conferenceBackgroundView" }, // RecyclerViewHolder
			{ "OpenConferenceView", "Views.OpenConferenceView" },
			{ "authorized_access", "Views.AuthorizedAccessView" },
			{ "fragment_scanqr", "Views.PreviewToolActivity" },
			{ "scan_pin", "Views.StartScanView" },
			{ "activity_reportrating", "report_rating1 report_rating2 report_rating3 report_rating4 report_rating5 root_view" },
			{ "web_start", "web_content web_toolbar" }, // NetworkingLoginView
			{ "FrameLayout", "frameLayout" }, // ModalView
			{ "open_link", "toolbar_actionbar_container" }, // StartedByLinkModalView
			// fragments and their rows
			{ "MyProfileView", "myProfileUpdateTextView" },
			{ "view_telmeria", "Views.TelmeriaView" },
			{ "fragment_tweets", "navigation_header pullToRefreshList" },
			{ "fragment_gallery", "galleryPager galleryPagerIndicator" },
			{ "view_gallery_image", "gallery_item_image gallery_item_description gallery_item_desc_background progress" }, // GalleryItemView
			{ "SignUpView", "editText buttonSendForm socialButtonsControl" },
			{ "view_documentlist", "lst_documentlist" },
			{ "item_b_document", "progress_document" }, // DocumentListAdapter
			{ "fragment_indoor_map", "switcher place_for_image progress" },
			{ "view_pager_list", "list_events" }, // FavoritesListView
			{ "ReportView", "textViewLink btnRate btnMyQuestions" },
			{ "fragment_whats_on_list", "fragment_whats_on_list_view_container_view title_progress_bar" }, // BaseWhatsOnListView
			{ "fragment_whats_on_notification_list", "fragment_whats_on_list_view_container_view title_progress_bar" },
			{ "view_pager_timetable", "horizontalScrollViewLocations locationsLinearLayout gridRecicleView timeTablbeBottomToolbar tabLayoutDays gridArrowLeftView gridArrowRigthView gridArrowBottomView" },
			{ "ContactView", "Views.ContactView textViewLink" },
			{ "item_a_contact_session", "SideBar" }, // ContactViewSessionAdapter
			{ "MapView", "map" },
			{ "MyOfficeView", "view_pager tab_layout navigation_header" },
			{ "view_about_description", "content_web_view" },
			{ "SendContactsView", "emailEditText sendLayout sendImageView sendTitleTextView clearInputImageView" },
			{ "segmented_view", "navigation_header pager" },
			{ "view_personal_info", "hyperlink_text" },
			{ "fragment_chat_dialog", "Views.ChatDialogView chat_dialog_layout" },
			{ "view_map", "touch_view errorView progressBar" }, // LocationMapFragment
			{ "view_map_marker_icon", "map_marker_title map_marker_icon_background map_marker_icon" },
			{ "view_map_info", "title info open_in_google" },
			{ "view_question_list", "Views.EventQuestionsView navigation_header container" },
			{ "item_b_question", "button_options button_like" }, // EventQuestionsView.ListAdapter
			{ "ShareContactsView", "contacts_info sharing_comment_text" },
			{ "layout_universal_web_view_fragment", "universalWebView progressHorizontalLoadProgressBar toolbar universalWebViewNoInternetPlaceholder" },
			{ "view_choose_language", "btnSelectLanguage svlanguages choose_language_root tvChooseYourLanguage tvEditLanguage lvlanguages" },
			{ "view_language_button", "tvLanguage ivLanguage" },
			// controls
			{ "timetable_item_common", "text_event_title text_event_time text_event_icon" }, // GridAdapter holders
			{ "timetable_item_report", "speaker_0_root speaker_1_root speaker_2_root speaker_3_root speaker_4_root imageview_event_picture text_event_partner text_event_title text_event_time image_star" },
			{ "timetable_item_filler", "text_event_title text_event_icon" },
			{ "timetable_item_track_title", "text_event_title" },
			{ "timetable_item_track", "text_event_title text_event_time" },
			{ "timetable_item_day", "text_event_title" },
			{ "timetable_item_advertisement", "title logo_image background clickable_area" },
			{ "ContactInfoLayout", "content_root content_info content_selected_image" },
			{ "contact_info_section", "contactInfoTextEdit clearInputImageView" },
			{ "general_contact_info_layout", "info_icon_image_view contact_text_view" },
			{ "core_chat_dialog_header", "Controls.ChatDialogHeaderView" },
			{ "view_contacts_meeting_status", "connection_text connection_arrow connection_status" },
			{ "view_my_office_tab", "tab_name tab_icon" },
			{ "item_schedule_day", "item_schedule_day_date item_schedule_day_name" }, // ScheduleDaysAdapter
			{ "item_schedule_day_collapsed", "item_schedule_day_date item_schedule_day_name" },
			{ "view_chat_welcome", "login_button welcome_image text_view" }, // WelcomeView
			{ "notification_custom_toast_form", "toast_text circle" }, // CustomToast
			{ "toast_layout", "alert_title imageView2" }, // ToastPresenter
			{ "rate_dialog_form", "rate_wrapper rate_title_view" }, // RateDialog
		};

		static IEnumerable<int> IdsLookedUp (string layout)
		{
			if (!Lookups.TryGetValue (layout, out var words))
				yield break;
			foreach (var word in words.Split (' ')) {
				if (!word.Contains ('.')) {
					yield return AppResources.GetIdentifier (word, "id");
					continue;
				}
				var type = Droid.Type (word);
				foreach (var field in type.GetFields (BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
					if (field.GetCustomAttribute<InjectViewAttribute> () != null)
						yield return field.GetCustomAttribute<InjectViewAttribute> ().ResourceId;
				var hosted = typeof (Activity).IsAssignableFrom (type) ? type.FindAssociatedViewModelType () : null;
				foreach (var fragment in hosted == null ? new Type [0] : Droid.Assembly.GetTypes ())
					foreach (var attribute in fragment.GetCustomAttributes<MvxFragmentAttribute> ().Where (a => a.ParentActivityViewModelType == hosted))
						yield return attribute.FragmentContentId;
			}
		}

		static readonly Lazy<MvxAndroidBindingContext> Binding = new Lazy<MvxAndroidBindingContext> (() => {
			// What the app's Setup makes before the first screen: the Android globals, its fonts, its binding builder
			// (view types with its abbreviations, converters, target bindings). Its libraries are loaded, as an
			// application package holds every class, before any code of this process touched them.
			foreach (var library in Droid.Assembly.GetReferencedAssemblies ())
				Assembly.Load (library);
			Mvx.RegisterSingleton<IMvxAndroidGlobals> (Droid.Globals);
			Mvx.RegisterSingleton<IMvxApplication> (new Events.App (Droid.Assembly));
			var fonts = new Android.Services.AndroidTypefaceManager ();
			fonts.Initialize ();
			Mvx.RegisterSingleton<Android.Services.IAndroidTypefaceManager> (fonts);
			Droid.Call (Droid.Globals, "InitializeBindingBuilder");
			var activity = new ActivityContext ();
			return new MvxAndroidBindingContext (activity, activity);
		});

		/// <summary>
		/// A context as an activity gives it to the views it inflates: one that holds its layout inflater.
		/// </summary>
		sealed class ActivityContext : ContextWrapper, IMvxLayoutInflaterHolder
		{
			public ActivityContext () : base (Application.Context)
			{
			}

			public LayoutInflater LayoutInflater => LayoutInflater.From (this);
		}

		/// <summary>
		/// Every layout inflates through the binding inflater the views use, and has every id its classes look up.
		/// </summary>
		[Fact]
		public void Every_layout_inflates_with_the_ids_its_classes_look_up ()
		{
			var faults = new List<string> ();
			foreach (var file in Directory.GetFiles (Path.Combine (Device.ResourcesDirectory, "layout"), "*.axml").OrderBy (f => f, StringComparer.Ordinal)) {
				var layout = Path.GetFileNameWithoutExtension (file);
				try {
					var parent = Device.Invoke (() => {
						var root = new FrameLayout (Application.Context);
						Binding.Value.BindingInflate (AppResources.GetIdentifier (layout, "layout"), root, true);
						return root;
					});
					faults.AddRange (IdsLookedUp (layout).Where (id => Device.Invoke (() => parent.FindViewById (id)) == null)
						.Select (id => layout + ": no view with id " + (AppResources.GetName (id) ?? id.ToString ())));
				} catch (Exception e) {
					faults.Add (layout + ": " + e.GetBaseException ().Message);
				}
			}
			Assert.True (faults.Count == 0, string.Join ("\n", faults));
		}

		/// <summary>
		/// Every Resource.Kind.name the built sources use, and every "@kind/name" in their attributes, resolves on the
		/// device: layouts, menus and xml to files; strings, colors, dimensions, bools, integers and styles to values;
		/// styleables to known attributes; the rest (drawables may be blank) to an id.
		/// </summary>
		[Fact]
		public void Every_resource_the_code_names_resolves ()
		{
			var removed = XDocument.Load (Path.Combine (Sources, "Events.Android.csproj")).Descendants ("Compile")
				.Select (c => (string) c.Attribute ("Remove")).Where (r => r != null).Select (r => Path.GetFullPath (Path.Combine (Sources, r))).ToList ();
			var names = new SortedSet<string> (StringComparer.Ordinal);
			foreach (var file in Directory.GetFiles (Path.Combine (Sources, "src"), "*.cs", SearchOption.AllDirectories)) {
				if (removed.Contains (file) || Path.GetFileName (file).StartsWith ("Resource.", StringComparison.Ordinal))
					continue;
				var text = File.ReadAllText (file);
				foreach (Match m in Regex.Matches (text, @"(?<![\w.])Resource\.(\w+)\.(\w+)"))
					names.Add (m.Groups [1].Value + "/" + m.Groups [2].Value);
				foreach (Match m in Regex.Matches (text, "\"@(\\w+)/([\\w.]+)\""))
					names.Add (m.Groups [1].Value + "/" + m.Groups [2].Value);
			}
			var faults = names.Where (n => !Resolves (n.Split ('/') [0], n.Split ('/') [1])).ToList ();
			Assert.True (faults.Count == 0, string.Join (" ", faults));
		}

		// The Resource classes whose names resolve to files or values, and the kind of resource they hold.
		static readonly Dictionary<string, string> Kinds = new Dictionary<string, string> {
			{ "Layout", "layout" }, { "Menu", "menu" }, { "Xml", "xml" }, { "String", "string" }, { "Color", "color" },
			{ "Dimension", "dimen" }, { "Boolean", "bool" }, { "Integer", "integer" }, { "Style", "style" },
		};

		static bool Resolves (string kind, string name)
		{
			if (kind == "Styleable") {
				var styleable = typeof (Events.Android.Resource.Styleable);
				var field = styleable.GetField (name);
				if (field.FieldType == typeof (int []))
					return ((int []) field.GetValue (null)).All (id => AppResources.GetAttributeName (id) != null);
				var owner = (int []) styleable.GetFields ().Where (f => f.FieldType == typeof (int []) && name.StartsWith (f.Name + "_", StringComparison.Ordinal))
					.OrderByDescending (f => f.Name.Length).First ().GetValue (null);
				var index = (int) field.GetValue (null);
				return index < owner.Length && AppResources.GetAttributeName (owner [index]) != null;
			}
			Kinds.TryGetValue (kind, out var folder);
			switch (folder ?? kind) {
			case "layout": case "menu": case "xml":
				return AppResources.GetFile (folder ?? kind, name) != null;
			case "string": case "color": case "dimen": case "bool": case "integer": case "style":
				return AppResources.GetValueElement (folder ?? kind, name) != null;
			default:
				return AppResources.GetIdentifier (name, kind) != 0;
			}
		}
	}
}
