/*
 * A full-screen, non-cancelable dialog that lists the supported languages as rows showing a flag
 * and a name, and reports the chosen language id through LanguageSelected when the submit button
 * is pressed. Create reads the language list from an embedded XML resource, wraps it in the
 * parcelable Args and stores it in the fragment's arguments. OnCreateView reads the list back and
 * inflates one row per language. Clicking a row records its id, reveals the submit button with
 * that language's apply text, marks only that row as selected and scrolls it into view. The Back
 * key is consumed and passed on to the activity when the key is released.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Events.Android.Utils;
using Events.AppSettings;
using Events.LanguageConfig;
using Events.Services.Localization;
using Java.Interop;
using Java.Lang;
using MvvmCross.Platform;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Collections.ObjectModel;
using Object = Java.Lang.Object;

namespace Events.Android.Views
{
    internal sealed class ChooseLanguageDialog : DialogFragment, View.IOnClickListener, IDialogInterfaceOnKeyListener
    {
        /// <summary>
        /// Bundle key under which Create stores the Args parcelable and OnCreateView reads it back.
        /// </summary>
        private const string KeyContent = "content";

        private Button _btnSubmit;
        private ScrollView _scrollView;
        private FrameLayout _chooseLanguageRoot;

        private Args _args;

        /// <summary>
        /// Id of the most recently clicked row; it stays null until the first row click.
        /// </summary>
        private string _selectedId;

        public static ChooseLanguageDialog Create()
        {
            // The resource stream is disposed when the using block ends, but Args copies the
            // languages into its own list with ToList, so the dialog no longer reads from the
            // stream.
            using (var stream = new LanguageConfigXml(typeof(Events.App).Assembly.GetManifestResourceStream("Events.language-config.xml")))
            {
                IAppSettings appSettings = Mvx.Resolve<IAppSettings>();
                IReadOnlyCollection<ILanguage> langList = stream.SupportedLanguages(appSettings);
                var dialog = new ChooseLanguageDialog();
                dialog.Arguments = new Bundle();
                // Because the list is kept in Arguments as a parcelable, Android can write it with
                // Args.WriteToParcel and rebuild it with ReadParcel when the fragment is
                // recreated.
                dialog.Arguments.PutParcelable(KeyContent, new Args(langList));
                return dialog;
            }
        }

        /// <summary>
        /// Event for selected language
        /// </summary>
        public event EventHandler<LanguageSelectedEventArgs> LanguageSelected;
        public sealed class LanguageSelectedEventArgs : System.EventArgs
        {
            public LanguageSelectedEventArgs(string languageId)
            {
                this.LanguageId = languageId;
            }

            public string LanguageId { get; }
        }

        private CultureInfo CurrentUICulture()
        {
            var culture = Mvx.Resolve<ICultureInfoProvider>();
            return culture.GetPreferredCultureForType(CultureInfoType.UI);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.view_choose_language, container);

            _btnSubmit = view.FindViewById<Button>(Resource.Id.btnSelectLanguage);
            _btnSubmit.Click += OnSubmit;

            _scrollView = view.FindViewById<ScrollView>(Resource.Id.svlanguages);
            _chooseLanguageRoot = view.FindViewById<FrameLayout>(Resource.Id.choose_language_root);

            var title = view.FindViewById<TextView>(Resource.Id.tvChooseYourLanguage);
            var subtitle = view.FindViewById<TextView>(Resource.Id.tvEditLanguage);
            var currentcultureinfo = CurrentUICulture();

            // If the UI language is English the subtitle is hidden; otherwise it shows the same
            // title resource for the invariant culture below the localized title.
            if(currentcultureinfo.TwoLetterISOLanguageName.Equals("en"))
            subtitle.Visibility = ViewStates.Gone;  

            title.Text = Strings.ResourceManager.GetString("ChooseLang_title", currentcultureinfo);
            subtitle.Text = Strings.ResourceManager.GetString("ChooseLang_title", CultureInfo.InvariantCulture);

            _args = Arguments.GetParcelable(KeyContent) as Args;
            var layout = view.FindViewById<ViewGroup>(Resource.Id.lvlanguages);

            var assets = Context.Assets;
            var res = Context.Resources;

            // Rows are added in list order. Each row's Tag holds the language id as a Java string,
            // so OnClick can read it back with ToString. Flag names a drawable resolved at
            // runtime, and GetIdentifier returns 0 if no drawable has that name.
            foreach (ILanguage item in _args.Content)
            {
                View langView = inflater.Inflate(Resource.Layout.view_language_button, layout, false);
                langView.FindViewById<TextView>(Resource.Id.tvLanguage).Text = item.Name;
                langView.FindViewById<ImageView>(Resource.Id.ivLanguage).SetImageResource(
                   res.GetIdentifier(item.Flag, "drawable", Activity.PackageName));
                langView.Tag = new Java.Lang.String(item.Id);
                langView.SetOnClickListener(this);
                layout.AddView(langView);
            }

            return view;
        }

        /// <summary>
        /// Raises LanguageSelected with whatever _selectedId holds and does nothing when there are
        /// no subscribers.
        /// </summary>
        private void OnSubmit(object sender, EventArgs e)
        {
            if (LanguageSelected == null)
                return;

            LanguageSelected(this, new LanguageSelectedEventArgs(_selectedId));
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // With Cancelable false, neither Back nor a tap outside the dialog dismisses it; the
            // Back key is routed through OnKey instead.
            Cancelable = false;
        }

        public override global::Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetOnKeyListener(this);
            // RequestFeature has to be called before the window content is set, which is why it
            // runs here while the dialog is being created.
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
            return dialog;
        }

        public override void OnStart()
        {
            base.OnStart();
            // The width fills the screen and the height wraps the content; the transparent
            // background leaves only the inflated layout visible.
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            using (ColorDrawable background = new ColorDrawable(global::Android.Graphics.Color.Transparent))
            {
                Dialog.Window.SetBackgroundDrawable(background);
            }
        }

        void View.IOnClickListener.OnClick(View v)
        {
            _selectedId = v.Tag.ToString();
           
            // Only the first click reveals the button and gives the root half the dimension as top
            // and bottom padding. For example, 40px becomes 20 on top and 20 below. Later clicks
            // skip this block.
            if (_btnSubmit.Visibility != ViewStates.Visible)
            {
                _btnSubmit.Visibility = ViewStates.Visible;
                var padding = Context.Resources.GetDimensionPixelSize(Resource.Dimension.choose_language_maranda_padding);
                _chooseLanguageRoot.SetPadding(0, padding / 2, 0, padding / 2);
               
            }
            // ById uses First, which throws if no language has the id; the tags come from the same
            // Args list.
            _btnSubmit.Text = _args.ById(_selectedId).ApplyButton;

            // Every sibling row is deselected except the clicked one, so only one row is ever
            // selected.
            foreach (View item in ((ViewGroup)v.Parent).Children())
            {
                item.Selected = item == v;
            }


            // The row is scrolled only as far as needed to show it fully. If ScrollY is 300 and
            // the row's y is 120, the offset is 180 and the view scrolls up by 180. If ScrollY is
            // 0, the scroll view is 500 tall and an 80-high row sits at y 460, its bottom at 540
            // overflows by 40, so the view scrolls down 40.
            var y = (int)v.GetY();
            var oldScrollY = _scrollView.ScrollY;

            var offset = oldScrollY - y;

            if (offset > 0)
            {
                _scrollView.SmoothScrollBy(0, -offset);
            }
            else
            {
                var newSelectionBottom = y + v.Height;
                var bottomEdge = oldScrollY + _scrollView.Height;

                var overflow = newSelectionBottom - bottomEdge;
                if (overflow > 0)
                {
                    _scrollView.SmoothScrollBy(0, overflow);
                }
            }

        }


        /// <summary>
        /// Keys other than Back return false so they get default handling. Back returns true on
        /// both down and up, but only the up event calls OnBackPressed, so one press triggers it
        /// once.
        /// </summary>
        bool IDialogInterfaceOnKeyListener.OnKey(IDialogInterface dialog, Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back)
                return false;
            if (e.Action == KeyEventActions.Up)
                // let the activity handle the actual back button-press with control logic
                Activity.OnBackPressed();
            return true;
            
        }

        /// <summary>
        /// Plain ILanguage implementation, built only when ReadParcel restores the list from a
        /// parcel.
        /// </summary>
        private sealed class LanguageItem : ILanguage
        {
            public LanguageItem(string id, string name, string flag, string applyButton)
            {
                this.Id = id;
                this.Name = name;
                this.Flag = flag;
                this.ApplyButton = applyButton;
            }

            public string ApplyButton { get; }

            public string Flag { get; }

            public string Id { get; }

            public string Name { get; }
        }

        /// <summary>
        /// Parcelable holder for the language list. WriteToParcel writes the count, then Id, Name,
        /// Flag and ApplyButton for each language, and ReadParcel must read them back in exactly
        /// that order.
        /// </summary>
        private sealed class Args : Java.Lang.Object, IParcelable
        {
            private readonly IReadOnlyCollection<ILanguage> _content;

            public Args(IEnumerable<ILanguage> content)
            {
                _content = new ReadOnlyCollection<ILanguage>(content.ToList());
            }

            public ILanguage ById(string id)
            {
                return _content.First(i => i.Id.Equals(id));
            }

            public IReadOnlyCollection<ILanguage> Content
            {
                get { return _content; }
            }

            public int DescribeContents()
            {
                return 0;
            }

            void IParcelable.WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
            {
                dest.WriteInt(_content.Count);
                foreach (ILanguage item in _content)
                {
                    dest.WriteString(item.Id);
                    dest.WriteString(item.Name);
                    dest.WriteString(item.Flag);
                    dest.WriteString(item.ApplyButton);
                }
            }

            /// <summary>
            /// Android looks up a static CREATOR field to unparcel this type; the export returns
            /// the shared creator, which calls ReadParcel.
            /// </summary>
            [ExportField("CREATOR")]
            public static IParcelableCreator Creator()
            {
                return _creator;
            }

            private static readonly IParcelableCreator _creator = new GenericParcelableCreator<Args>(ReadParcel);

            private static Args ReadParcel(Parcel p)
            {
                int count = p.ReadInt();

                var lst = new List<ILanguage>(count);
                for (var i = 0; i < count; i++)
                {
                    string id = p.ReadString();
                    string name = p.ReadString();
                    string flag = p.ReadString();
                    string btn = p.ReadString();
                    lst.Add(new LanguageItem(id, name, flag, btn));
                }

                return new Args(lst);
            }
        }
    }
}
