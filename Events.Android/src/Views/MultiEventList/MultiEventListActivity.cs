/*
 * Shows conference sections in a screen with a collapsing toolbar, bound to
 * MultiEventListViewModel. The view model's Items go to a recycler whose adapter flattens each
 * non-empty section into a header row followed by its conference rows. The template selector then
 * picks a layout for each row by its type. A network-error image spins while content loads and
 * turns once when a fetch retry fails. The view model reloads when the activity is restarted or is
 * recreated from saved state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Events.Android.Presentation;
using Events.Android.Utils;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Events.ViewModels;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates;
using MvvmCross.Plugins.Color.Droid;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace Events.Android.Views.MultiEventList
{
    [Activity(Label = "@string/apptitle",
              WindowSoftInputMode = SoftInput.StateHidden,
              ScreenOrientation = ScreenOrientation.Portrait,
              Theme = "@style/Theme.Bravodor.ConferencesList")]
    [Register("events.android.ConferencesView")]
    internal sealed class MultiEventListActivity :
        BaseAppCompatActivity<MultiEventListViewModel>, IClearTopActivity
    {
        /// <summary>
        /// Written only by OnSaveInstanceState, so finding it in OnCreate's bundle means the
        /// activity is being recreated.
        /// </summary>
        private const string _recreatingKey = "RecreatingKey";
        /// <summary>
        /// Approximates ln 2, so log(frac + 1) / Ln2 maps a fraction of 0..1 onto roughly 0..1; at
        /// frac = 1 it gives about 1.0045, which is then clamped to 1.
        /// </summary>
        private const double Ln2 = 0.69;
        /// <summary>
        /// Length of one full rotation of the network-error image, in milliseconds.
        /// </summary>
        private const long NetworkErrorAnimationDuration = 750;

        [InjectView(Resource.Id.recyclerView)]
        private MvxRecyclerView _recyclerView;

        [InjectView(Resource.Id.appBarLayout)]
        private AppBarLayout _appBarLayout;

        [InjectView(Resource.Id.collapsingToolbarLayout)]
        private CollapsingToolbarLayout _collapsingToolbarLayout;

        [InjectView(Resource.Id.toolbar)]
        private Toolbar _toolbar;

        [InjectView(Resource.Id.appLogoView)]
        private View _appLogoView;

        [InjectView(Resource.Id.networkErrorImage)]
        private ImageView _networkErrorImage;

        /// <summary>
        /// Backing field for the bound IsLoadingContent property; the setter compares against it so
        /// the animation is not restarted on repeated values.
        /// </summary>
        private bool _isLoadingContent;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.MultiEventListView);

            // Fills the InjectView fields, so it must run after SetContentView and before
            // ConfigureToolbar, which uses _toolbar.
            Cheeseknife.Inject(this);

            ConfigureToolbar();

            var toolbarMaxHeight = Resources.GetDimensionPixelSize(Resource.Dimension.abc_action_bar_default_height_material);
            var toolbarMinHeight = Resources.GetDimensionPixelSize(Resource.Dimension.abc_action_bar_default_height_material_min);

            // Fades the logo in as the bar collapses. Example with max 112 and min 56: offset 0
            // gives height 112, fraction 0 and alpha 0. Offset -28 gives height 84, fraction 0.5
            // and alpha ln 1.5 / 0.69 ≈ 0.59. Offset -56 gives fraction 1 and alpha 1, so the logo
            // appears quickly early in the collapse.
            _appBarLayout.OffsetChanged += (sender, e) =>
            {
                float currentToolbarHeight = toolbarMaxHeight + e.VerticalOffset;
                var collapsedFrac = Math.Min(1, (Math.Max(0, 1 - ((currentToolbarHeight - toolbarMinHeight) / toolbarMinHeight))));
                _appLogoView.Alpha = Math.Min(1, Math.Max(0, (float)(Math.Log(collapsedFrac + 1) / Ln2)));
            };

            // The selector maps each row to a layout, and the adapter flattens the sectioned
            // ItemsSource before the base adapter sees it.
            _recyclerView.ItemTemplateSelector = new RecyclerItemTemplateSelector();
            _recyclerView.Adapter = new RecyclerAdapter(this, (IMvxAndroidBindingContext)BindingContext);

            // IsLoadingContent is bound to the activity itself, so changes in the view model drive
            // the spinning-image setter below.
            var set = this.CreateBindingSet<MultiEventListActivity, MultiEventListViewModel>();
            set.Bind(this)
               .For(v => v.IsLoadingContent)
               .To(vm => vm.IsLoadingContent);

            set.Bind(_recyclerView)
               .For(a => a.ItemsSource)
               .To(vm => vm.Items);
            set.Apply();

            // On first launch the bundle is null and no reload happens; only a recreated instance
            // carries the flag.
            if (bundle?.GetBoolean(_recreatingKey, false) == true)
            {
                ViewModel.Reload();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Called after base.OnDestroy to release the injected view references.
            Cheeseknife.Reset(this);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // OnRestart runs when the activity comes back from being stopped, so the list is
            // refreshed on each return.
            ViewModel.Reload();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Subscribed only while resumed and removed in OnPause, so retry failures do nothing
            // in the background and the handler is not added twice.
            ViewModel.FetchRetryFailed += OnFetchRetryFailed;
        }

        protected override void OnPause()
        {
            ViewModel.FetchRetryFailed -= OnFetchRetryFailed;
            base.OnPause();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean(_recreatingKey, true);
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// A true value starts an endless spin of the network-error image, and a false value
        /// removes it. Assigning the current value again does nothing.
        /// </summary>
        public bool IsLoadingContent
        {
            get => _isLoadingContent;
            set
            {
                if (_isLoadingContent == value)
                {
                    return;
                }

                _isLoadingContent = value;
                if (_isLoadingContent)
                {
                    AnimateNetworkErrorImage(() => new LinearInterpolator());
                }
                else
                {
                    StopNetworkErrorImageAnimation();
                }
            }
        }

        private void OnFetchRetryFailed(object sender, EventArgs e)
        {
            // A repeat count of 0 plays a single turn, and force lets it run even when no content
            // is loading.
            AnimateNetworkErrorImage(() => new AccelerateDecelerateInterpolator(), 0, true);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.MultiEventListMenu, menu);
            // Returning false means the inflated menu is not displayed.
            return false;
        }

        private void ConfigureToolbar()
        {
            SetSupportActionBar(_toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            SupportActionBar.SetDisplayShowCustomEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(false);

            // Relies on ViewModel being available once base.OnCreate has run, since this is called
            // from OnCreate.
            var color = ViewModel.MultiEventColor.ToAndroidColor();
            _collapsingToolbarLayout.SetBackground(new ColorDrawable(color));

            // Window.SetStatusBarColor exists only from API 21, so older devices keep their
            // default status bar.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                Window.SetStatusBarColor(color.Blur(0.4f));
            }
        }

        /// <summary>
        /// Rotates the image about its centre. A repeat count of -1 means it repeats indefinitely.
        /// While the image has no size yet (not laid out), it retries every 50 ms, because the
        /// pivot needs the real width and height. When the size is known, it still checks
        /// IsLoadingContent or force before starting the animation.
        /// </summary>
        private void AnimateNetworkErrorImage(Func<IInterpolator> interpolatorFactory, int repeatCount = -1, bool force = false)
        {
            if (_networkErrorImage == null)
            {
                return;
            }

            if (_networkErrorImage.Width == 0 || _networkErrorImage.Height == 0)
            {
                _networkErrorImage.PostDelayed(
                    () =>
                    {
                        AnimateNetworkErrorImage(interpolatorFactory, repeatCount, force);
                    },
                    50);

                return;
            }

            if (IsLoadingContent || force)
            {
                using (var animation =
                    new RotateAnimation(
                        0,
                        360,
                        _networkErrorImage.Width / 2,
                        _networkErrorImage.Height / 2))
                {
                    using (var interpolator = interpolatorFactory())
                    {
                        animation.Interpolator = interpolator;
                        animation.RepeatCount = repeatCount;
                        animation.Duration = NetworkErrorAnimationDuration;
                        _networkErrorImage.StartAnimation(animation);
                    }
                }
            }
        }

        private void StopNetworkErrorImageAnimation()
        {
            // Detaching the animation from the view stops the rotation.
            _networkErrorImage.Animation = null;
        }
    }

    /// <summary>
    /// The view type is the integer value of ConferencesListItemType. Conference maps to the
    /// conference layout, and every other type maps to the section layout.
    /// </summary>
    internal sealed class RecyclerItemTemplateSelector : IMvxTemplateSelector
    {
        public int GetItemLayoutId(int fromViewType)
        {
            var itemType = (ConferencesListItemType)fromViewType;
            return itemType == ConferencesListItemType.Conference
                ? Resource.Layout.RecyclerConferenceItemView
                : Resource.Layout.RecyclerSectionItemView;
        }

        public int GetItemViewType(object forItemObject)
        {
            // The cast throws if the recycler is given anything other than ConferencesListItem
            // rows, which the adapter's flattening guarantees.
            var item = (ConferencesListItem)forItemObject;
            return (int)item.Type;
        }
    }

    internal sealed class RecyclerAdapter : MvxRecyclerAdapter
    {
        /// <summary>
        /// Keeps the sectioned source exactly as assigned, so the getter returns it, while the base
        /// adapter holds the flattened row list.
        /// </summary>
        private IEnumerable _originalSource;

        private readonly float _backgroundCorners;

        public RecyclerAdapter(global::Android.Content.Context context, IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
            _backgroundCorners = context.Resources.GetDimensionPixelSize(Resource.Dimension.conferenceItemBackgroundCorners);
        }

        public override IEnumerable ItemsSource
        {
            get => _originalSource;
            set
            {
                // Reference comparison, so reassigning the same collection instance does not
                // rebuild the rows.
                if (_originalSource == value)
                {
                    return;
                }

                _originalSource = value;

                // Every element is cast to ConferenceSectionItem, and sections with no items are
                // dropped. Example: A(2 items), B(0), C(1) becomes [header A, a1, a2, header C,
                // c1], five rows.
                if (_originalSource != null)
                {
                    var flattened = new List<ConferencesListItem>();
                    foreach (var section in _originalSource.Cast<ConferenceSectionItem>().Where(i => i.Items.Any()))
                    {
                        flattened.Add(ConferencesListItem.NewSectionItem(section.SectionName));
                        flattened.AddRange(section.Items.Select(ConferencesListItem.FromViewModel));
                    }

                    base.ItemsSource = flattened;
                }
                else
                {
                    base.ItemsSource = null;
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each holder gets its own binding context on the parent's context, sharing the
            // adapter's layout inflater holder.
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            // Forwards the adapter's click and long-click commands to every holder.
            return new RecyclerViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext)
            {
                Click = ItemClick,
                LongClick = ItemLongClick
            };
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = (ConferencesListItem)GetItem(position);

            // ReSharper disable once SuspiciousTypeConversion.Global
            var holderImpl = (RecyclerViewHolder)holder;
            // Setting DataContext drives the bindings declared in the row layout.
            holderImpl.DataContext = item;

            // Only conference rows get a custom background; section header rows keep their
            // layout's default.
            if (item.Type == ConferencesListItemType.Conference)
            {
                // A null colour falls back to white. The gradient runs left to right from the
                // colour to its Blend_Deprecated variant, with rounded corners.
                var itemColor = item.Color != null ? global::Android.Graphics.Color.ParseColor(item.Color) : global::Android.Graphics.Color.White;
                using (var background = new GradientDrawable(
                    GradientDrawable.Orientation.LeftRight,
                     new[]
                     {
                         itemColor.ToArgb(),
                         itemColor.Blend_Deprecated().ToArgb()
                     }))
                {
                    background.SetCornerRadius(_backgroundCorners);
                    holderImpl.BackgroundView.Background = background;
                }
            }
        }
    }

    internal sealed class RecyclerViewHolder : MvxRecyclerViewHolder
    {
        public RecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            // Looked up once per holder; OnBindViewHolder uses it only for conference rows.
            BackgroundView = itemView.FindViewById<View>(Resource.Id.conferenceBackgroundView);
        }

        public View BackgroundView { get; }
    }
}
