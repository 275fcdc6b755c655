/*
 * Builds an Android navigation bar with a left button, a centred title or tab strip, an optional
 * right button, and a thin translucent line along the bottom. The constructors and Setup store the
 * configuration and call Initialize. Initialize removes every child, creates the three views and
 * hands them to a NavigationLayoutBuilder whose strategy matches the action type. Later property
 * changes update an existing view in place when its class still fits the requested kind. Otherwise
 * they create a new view and have the builder rebuild only that side. Click commands reach the
 * builder through proxies that read the current command each time it is used.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Events.Android.Services;
using Events.Components.Impl;
using Events.Utils;
using MvvmCross.Platform;
using Color = Android.Graphics.Color;
using Typeface = Android.Graphics.Typeface;

namespace Events.Android.Controls
{
	internal sealed class NavigationHeader : global::Android.Widget.FrameLayout {
		/// <summary>
		/// Resolved from the MvvmCross container as soon as the instance is created, so a typeface
		/// manager must be registered before any header is constructed.
		/// </summary>
		private readonly IAndroidTypefaceManager _typefaceManager = Mvx.Resolve<IAndroidTypefaceManager>();
		private View _actionIconView;
		private View _actionView;
		/// <summary>
		/// Display density, read on the first conversion and then reused.
		/// </summary>
		private float? _dpScale;
		private int _bottomBorderHeight;
		/// <summary>
		/// Black at alpha 25 of 255, roughly 10% opacity.
		/// </summary>
		private static readonly Color _bottomBorderColor = Color.Argb( 25, 0, 0, 0 );
		private readonly Paint _bottomBorderPaint = new Paint();
		private View _additionalView;
		private ActionType _actionType;
		/// <summary>
		/// Set by Initialize and null before it runs. UpdateLeftButton and UpdateRightButton call
		/// into it whenever they must replace a side view.
		/// </summary>
		private NavigationLayoutBuilder _builder;
		private bool _leftButtonEnabled;
		private bool _rightButtonEnabled;
		private bool _leftButtonVisible;
		private bool _rightButtonVisible;
		private NavbarButtonType _leftButtonAdditionalType;
		private NavbarButtonType _rightButtonAdditionalType;
		/// <summary>
		/// Taken from the current conference colour when the instance is constructed. Assigning
		/// TintColor later rebuilds all child views.
		/// </summary>
		private Color _tintColor = DefaultTintColor;

		public NavigationHeader(Context context) : base(context) {
			// Only the attribute-based constructors and the explicit-setup constructor produce a
			// usable header.
			throw new NotSupportedException("Please specify attributes explicitly.");
		}

		public NavigationHeader(Context context, string actionIconText, ActionType actionType, NavbarButtonType additionalType) : base(context) {
			_actionIconText = actionIconText;
			_actionType = actionType;
			// The left button always starts as an image; the caller chooses only the right
			// button's kind.
			_leftButtonAdditionalType = NavbarButtonType.Image;
			_rightButtonAdditionalType = additionalType;
			Initialize();
		}

		public NavigationHeader(Context context, IAttributeSet attrs) : base(context, attrs) {
			ParseAttributes(attrs);
			Initialize();
		}

		public NavigationHeader(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) {
			ParseAttributes(attrs);
			Initialize();
		}

		/// <summary>
		/// Used when wrapping an existing Java object. It does not call Initialize, so no child
		/// views or builder exist until Setup is called.
		/// </summary>
		public NavigationHeader(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) {
		}

		public NavbarButtonType LeftButtonAdditionalType {
			get { return _leftButtonAdditionalType; }
			set {
				// Returning early on an unchanged value avoids recreating or rebuilding the right
				// button.
				if( _leftButtonAdditionalType == value ) return;
				_leftButtonAdditionalType = value;
				UpdateLeftButton();
			}
		}

		public NavbarButtonType RightButtonAdditionalType {
			get { return _rightButtonAdditionalType; }
			set {
				if( _rightButtonAdditionalType == value ) return;
				_rightButtonAdditionalType = value;
				UpdateRightButton();
			}
		}

		public Color TitleColor { get; set; } = Color.Black;
		private string _titleText;
		public string TitleText {
			get { return _titleText; }
			set {
				_titleText = value;
				// The text is stored even when the action view is not a TextView.
				// CreateActionViewForType reads it on the next Initialize, so a value set before
				// the title exists is not lost.
				var tv = _actionView as global::Android.Widget.TextView;
				if( tv != null )
					tv.Text = _titleText;
			}
		}
		private float _titleAlpha;
		public float TitleAlpha {
			get { return _titleAlpha; }
			set {
				_titleAlpha = value;
				// Alpha is applied to the whole action view, so it also fades tab strips.
				if( _actionView != null )
					_actionView.Alpha = value;
			}
		}
		private string _actionIconText;
		public string ActionIcon {
			get { return _actionIconText; }
			set {
				// Unchanged values return early so no view is replaced or reloaded.
				if( _actionIconText == value ) return;
				_actionIconText = value;
				UpdateLeftButton();
			}
		}
		private void UpdateLeftButton() {
			// The first three branches update the view in place when its class still fits the
			// kind: Icon and ScheduleIcon differ only in font, and Image swaps the drawable.
			// Switching from Image to Icon finds an ImageView, so it reaches the last branch,
			// which creates a padded TextView and rebuilds only the left wrapper. With None and a
			// mismatched view nothing changes, and the old view stays.
			if( _leftButtonAdditionalType == NavbarButtonType.Icon && _actionIconView is global::Android.Widget.TextView ) {
				if( _actionIconView != null ) {
					Typeface robotoFont = _typefaceManager.GetTypeface( "Roboto-Regular" );
					( _actionIconView as global::Android.Widget.TextView ).SetTypeface( robotoFont, TypefaceStyle.Normal );
					( _actionIconView as global::Android.Widget.TextView ).Text = _actionIconText;
				}
			}
			else if( _leftButtonAdditionalType == NavbarButtonType.Image && _actionIconView is global::Android.Widget.ImageView ) {
				if( _actionIconView != null && _actionIconText != null ) {
					// A value such as "img/back.png" becomes the drawable name "back".
					// GetIdentifier returns 0 when the package has no drawable with that name.
					string resourceName = System.IO.Path.GetFileNameWithoutExtension( _actionIconText );
					int actionResource = Context.Resources.GetIdentifier( resourceName, "drawable", Context.PackageName );
					var imageView = _actionIconView as global::Android.Widget.ImageView;
					if( imageView != null )
						( _actionIconView as global::Android.Widget.ImageView ).SetImageResource( actionResource );
				}
			}
			else if( _leftButtonAdditionalType == NavbarButtonType.ScheduleIcon && _actionIconView is global::Android.Widget.TextView ) {
				if( _actionIconView != null ) {
					Typeface robotoFont = _typefaceManager.GetTypeface( "schedule" );
					( _actionIconView as global::Android.Widget.TextView ).SetTypeface( robotoFont, TypefaceStyle.Normal );
					( _actionIconView as global::Android.Widget.TextView ).Text = _actionIconText;
				}
			}
			else if( _leftButtonAdditionalType != NavbarButtonType.None ) {
				var actionIconView = CreateButtonView( _leftButtonAdditionalType, _actionIconText );
				_actionIconView = actionIconView;
				_builder.WithActionIcon( _actionIconView ).RebuildLeftButton();
			}
		}
		private string _additionalText;
		public string AdditionalText {
			get { return _additionalText; }
			set {
				if( _additionalText == value ) return;
				_additionalText = value;
				UpdateRightButton();
			}
		}
		private void UpdateRightButton() {
			// Mirrors UpdateLeftButton, but an Icon on the right is also right-aligned and hidden
			// when its text is blank.
			if( _rightButtonAdditionalType == NavbarButtonType.Icon && _additionalView is global::Android.Widget.TextView ) {
				if( _additionalView != null ) {
					Typeface robotoFont = _typefaceManager.GetTypeface( "Roboto-Regular" );
					( _additionalView as global::Android.Widget.TextView ).Gravity = GravityFlags.CenterVertical | GravityFlags.Right;
					( _additionalView as global::Android.Widget.TextView ).SetTypeface( robotoFont, TypefaceStyle.Normal );
					( _additionalView as global::Android.Widget.TextView ).Text = _additionalText;
					// Gone removes the blank icon's wrapper content from layout, so an empty
					// string leaves no tappable padding.
					_additionalView.Visibility = string.IsNullOrWhiteSpace( _additionalText )  ? ViewStates.Gone : ViewStates.Visible;
				}
			}
			else if( _rightButtonAdditionalType == NavbarButtonType.Image && _additionalView is global::Android.Widget.ImageView ) {
				if( _additionalView != null && _additionalText != null ) {
					string resourceName = System.IO.Path.GetFileNameWithoutExtension( _additionalText );
					int actionResource = Context.Resources.GetIdentifier( resourceName, "drawable", Context.PackageName );
					( _additionalView as global::Android.Widget.ImageView ).SetImageResource( actionResource );
				}
			}
			else if( _rightButtonAdditionalType == NavbarButtonType.ScheduleIcon && _additionalView is global::Android.Widget.TextView ) {
				Typeface robotoFont = _typefaceManager.GetTypeface( "schedule" );
				( _additionalView as global::Android.Widget.TextView ).SetTypeface( robotoFont, TypefaceStyle.Normal );
				( _additionalView as global::Android.Widget.TextView ).Text = _additionalText;
			}
			else if( _rightButtonAdditionalType != NavbarButtonType.None ) {
				// Reached when the current view's class no longer fits the kind, for example Icon
				// after Image. Only the right wrapper is replaced.
				var additionalView = CreateButtonView( _rightButtonAdditionalType, _additionalText );
				_additionalView = additionalView;
				_builder.WithAdditionalAction( _additionalView ).RebuildRightButton();
			}
		}

		public bool LeftButtonEnabled {
			get { return _leftButtonEnabled; }
			set {
				_leftButtonEnabled = value;
				if( _actionIconView != null ) {
					// Clicks and the pressed background belong to the FrameLayout wrapper the
					// builder placed around the icon, so the enabled state goes on that parent.
					var btn = (View)_actionIconView.Parent;
					btn.Enabled = _leftButtonEnabled;
				}
			}
		}

		public bool RightButtonEnabled {
			get { return _rightButtonEnabled; }
			set {
				_rightButtonEnabled = value;
				if( _additionalView != null ) {
					// Same rule as LeftButtonEnabled: the wrapper, not the inner view, receives
					// clicks.
					var btn = (View)_additionalView.Parent;
					btn.Enabled = _rightButtonEnabled;
				}
			}
		}

		public bool LeftButtonVisible {
			get { return _leftButtonVisible; }
			set {
				_leftButtonVisible = value;
				if( _actionIconView != null ) {
					var btn = (View)_actionIconView.Parent;
					// Invisible hides the wrapper and its click area but keeps its measured size
					// in the layout.
					btn.Visibility = _leftButtonVisible ? ViewStates.Visible : ViewStates.Invisible;
				}
			}
		}

		public bool RightButtonVisible {
			get { return _rightButtonVisible; }
			set {
				_rightButtonVisible = value;
				if( _additionalView != null ) {
					var btn = (View)_additionalView.Parent;
					btn.Visibility = _rightButtonVisible ? ViewStates.Visible : ViewStates.Invisible;
				}
			}
		}

		public ICommand ActionClickCommand { get; set; }
		public ICommand AdditionalClickCommand { get; set; }

		public IEnumerable SegmentedItemsSource {
			get {
				// Only a tab-strip action view can act as an items container. With a title header
				// the getter returns null and the setter does nothing.
				var container = _actionView as IItemsContainer;
				return container != null ? container.ItemsSource : null;
			}
			set {
				var container = _actionView as IItemsContainer;
				if( container != null )
					container.ItemsSource = value;
			}
		}

		public event EventHandler<SelectedItemChangedEventArgs> SegmentedSelectionChanged {
			// Handlers attach to whichever action view exists at subscription time. Initialize
			// replaces that view, and the handlers are not moved to the new one.
			add { 
				var container = _actionView as IItemsContainer;
				if( container != null )
					container.SelectedItemChanged += value;
			}
			remove { 
				var container = _actionView as IItemsContainer;
				if( container != null )
					container.SelectedItemChanged -= value;
			}
		}

		private Events.ViewModels.SegmentItemViewModel _segmentedSelectedItem;
		public Events.ViewModels.SegmentItemViewModel SegmentedSelectedItem {
			get { return _segmentedSelectedItem; }
			set {
				// The reference check skips redundant selection. With items [A, B, C], assigning B
				// gives index 1 and selects the second segment; an item not in the list gives -1.
				if( !ReferenceEquals( _segmentedSelectedItem, value ) ) {
					_segmentedSelectedItem = value;
					var index = SegmentedItemsSource.Cast<Events.ViewModels.SegmentItemViewModel>().ToList().IndexOf( value );
					var container = _actionView as IItemsContainer;
					if( container != null )
						container.SetSelection( index );
				}
			}
		}

		private static Color DefaultTintColor {
			get {
				IConferenceManager manager;
				// SafeTryResolve lets this run with no IConferenceManager registered. A missing
				// conference, missing settings or missing colour string all give black.
				string colorString = MvxUtils.SafeTryResolve( out manager ) ? manager.CurrentConference?.Settings?.ConferenceColor : null;
				return colorString != null ? Color.ParseColor( colorString ) : Color.Black;
			}
		}
		public Color TintColor {
			get { return _tintColor; }
			set {
				_tintColor = value;
				// Rebuilds the entire header so icons and text take the new colour. Views obtained
				// before the change are no longer children of the header.
				Initialize();
			}
		}

		/// <summary>
		/// Same effect as the explicit-setup constructor. It lets an instance created from a Java
		/// reference, or an existing header, be configured and rebuilt.
		/// </summary>
		public void Setup(string actionIconText, ActionType actionType, NavbarButtonType additionalType) {
			_actionIconText = actionIconText;
			_actionType = actionType;
			_leftButtonAdditionalType = NavbarButtonType.Image;
			_rightButtonAdditionalType = additionalType;
			Initialize();
		}

		private void ParseAttributes(IAttributeSet attrs) {
			// Missing attributes fall back to a Title action and no right button.
			TypedArray a = Context.Theme.ObtainStyledAttributes( attrs, Resource.Styleable.NavigationHeader, 0, 0 );
			try {
				_actionIconText = a.GetString( Resource.Styleable.NavigationHeader_actionIcon );
				_actionType = (ActionType)Enum.ToObject( typeof( ActionType ), a.GetInt( Resource.Styleable.NavigationHeader_actionType, (int)ActionType.Title ) );
				_leftButtonAdditionalType = NavbarButtonType.Image;
				_rightButtonAdditionalType = (NavbarButtonType)Enum.ToObject( typeof( NavbarButtonType ), a.GetInt( Resource.Styleable.NavigationHeader_additionalType, (int)NavbarButtonType.None ) );
			}
			finally {
				// Recycle in finally returns the TypedArray to the framework even when a read
				// throws.
				a.Recycle();
			}
		}

		private int PixelsFromDp(float dps) {
			if( !_dpScale.HasValue )
				_dpScale = Context.Resources.DisplayMetrics.Density;
			// Rounds to the nearest pixel. For example, 14dp at density 1.5 gives 21 + 0.5, which
			// truncates to 21.
			return (int)( dps * _dpScale + 0.5f );
		}
		private void Initialize() {
			// Clearing every child first lets Initialize run repeatedly, from Setup or from
			// TintColor, without stacking duplicate views.
			RemoveAllViews();
			_additionalView = null;
			_bottomBorderHeight = PixelsFromDp( 2f );
			_bottomBorderPaint.Color = _bottomBorderColor;
			_bottomBorderPaint.StrokeWidth = _bottomBorderHeight;
			// Reads the stored icon and right-button text, so values set before a rebuild carry
			// over to the new views.
			_actionIconView = CreateButtonView( _leftButtonAdditionalType, ActionIcon );
			_actionView = CreateActionViewForType( _actionType );
			_additionalView = CreateButtonView( _rightButtonAdditionalType, AdditionalText );

			// The proxies read ActionClickCommand and AdditionalClickCommand at click time, so
			// commands assigned after Initialize, for example by binding, still take effect.
			_builder =
				BuilderForType( _actionType )
					.WithActionIcon( _actionIconView )
					.WithAction( _actionView )
					.WithActionClickCommand( new CommandProxy( () => ActionClickCommand ) )
					.WithAdditionalAction( _additionalView )
					.WithAdditionalCommand( new CommandProxy( () => AdditionalClickCommand ) );
			_builder.Build();
		}

		private View CreateButtonView(NavbarButtonType type, string text) {
			View result = null;
			switch( type ) {
				case NavbarButtonType.Icon:
					// Icon and ScheduleIcon both get 14dp side padding to enlarge the touch area.
					// Only Icon hides itself when its text is blank. Any kind without a case here
					// returns null, and the builder then leaves that wrapper empty.
					result = CreateStyledTextView( type );
					result.SetPadding( PixelsFromDp( 14f ), 0, PixelsFromDp( 14f ), 0 );
					( result as global::Android.Widget.TextView ).Text = text;
					result.Visibility = string.IsNullOrWhiteSpace( text )  ? ViewStates.Gone : ViewStates.Visible;
					break;
				case NavbarButtonType.ScheduleIcon:
					result = CreateStyledTextView( type );
					result.SetPadding( PixelsFromDp( 14f ), 0, PixelsFromDp( 14f ), 0 );
					( result as global::Android.Widget.TextView ).Text = text;
					break;
				case NavbarButtonType.Image:
					result = new global::Android.Widget.ImageView( Context );
					// A fixed 56dp square with the drawable centred, unscaled, and recoloured to
					// TintColor through SrcIn.
					result.LayoutParameters = new global::Android.Widget.FrameLayout.LayoutParams( PixelsFromDp( 56f ), PixelsFromDp( 56f ) );
					( result as global::Android.Widget.ImageView ).SetScaleType( global::Android.Widget.ImageView.ScaleType.Center );
					( result as global::Android.Widget.ImageView ).SetColorFilter( TintColor, PorterDuff.Mode.SrcIn );
					// A null name leaves the ImageView empty; UpdateLeftButton or
					// UpdateRightButton can fill it later.
					if( text != null ) {
						var resourceName = System.IO.Path.GetFileNameWithoutExtension( text );
						var actionResource = Context.Resources.GetIdentifier( resourceName, "drawable", Context.PackageName );
						( result as global::Android.Widget.ImageView ).SetImageResource( actionResource );
					}
					break;
			}
			return result;
		}

		protected override void OnDraw(Canvas canvas) {
			base.OnDraw( canvas );
			// Draws the line centred in the bottom border band. At density 1.5 the border is 3px,
			// and integer division gives 3 / 2 = 1, so the line sits at Height - 1.
			float lineHeightY = Height - _bottomBorderHeight / 2;
			canvas.DrawLine( 0, lineHeightY, Width, lineHeightY, _bottomBorderPaint );
		}

		private View CreateActionViewForType(ActionType type) {
			// Centred horizontally by default. The static-text strategy replaces these parameters
			// with margin-based ones.
			global::Android.Widget.FrameLayout.LayoutParams layoutParams = new global::Android.Widget.FrameLayout.LayoutParams( LayoutParams.WrapContent, LayoutParams.WrapContent, GravityFlags.CenterHorizontal );
			switch( type ) {
				case ActionType.Title:
					var titleString = CreateStyledTextView();
					// The title uses TitleColor rather than the tint colour that
					// CreateStyledTextView applies.
					titleString.SetTextColor( TitleColor );
					titleString.Ellipsize = TextUtils.TruncateAt.End;
					titleString.SetMaxLines( 1 );
					titleString.SetSingleLine( true );
					titleString.LayoutParameters = layoutParams;
					titleString.Text = TitleText;
					return titleString;

				case ActionType.Segmented:
				case ActionType.Tabbed:
					var tabView = TabView.Create( Context );
					tabView.LayoutParameters = layoutParams;
					return tabView;

				default:
					// Reached only by an integer from XML attributes that matches no ActionType.
					throw new ArgumentException( "type" );
			}
		}

		private NavigationLayoutBuilder BuilderForType(ActionType type) {
			switch( type ) {
				case ActionType.Title:
					// Each action type pairs with a strategy that arranges the root's children
					// differently.
					return NavigationLayoutBuilder.CreateStaticTextBuilder( Context, this );

				case ActionType.Segmented:
					return NavigationLayoutBuilder.CreateSegmentedBuilder( Context, this );

				case ActionType.Tabbed:
					return NavigationLayoutBuilder.CreateTabbedBuilder( Context, this );

				default:
					throw new ArgumentException( "type" );
			}
		}

		private global::Android.Widget.TextView CreateStyledTextView(NavbarButtonType type = NavbarButtonType.Icon) {
			// The title calls this with the default Icon kind and therefore uses Roboto. Any other
			// kind leaves the font null.
			Typeface font = null;

			if( type == NavbarButtonType.ScheduleIcon ) {
				font = _typefaceManager.GetTypeface( "schedule" );
			}

			if( type == NavbarButtonType.Icon ) {
				font = _typefaceManager.GetTypeface( "Roboto-Regular" );
			}

			var textView = new global::Android.Widget.TextView( Context );
			textView.SetTypeface( font, TypefaceStyle.Normal );
			textView.SetTextSize( global::Android.Util.ComplexUnitType.Sp, 18f );
			textView.Gravity = GravityFlags.CenterVertical;
			// All styled text starts in the tint colour; callers may override it, as the title
			// does.
			textView.SetTextColor( TintColor );
			return textView;
		}

		protected override void Dispose(bool disposing) {
			// The flag makes repeated Dispose calls dispose the child views only once; the base
			// call still runs each time.
			if( !_disposed ) {
				if( disposing ) {
					foreach( var view in new IDisposable[] {
					_actionIconView,
					_actionView
				} ) {
						if( view != null )
							view.Dispose();
					}
				}
				_disposed = true;
			}
			base.Dispose( disposing );
		}
		private bool _disposed = false;
		public enum ActionType {
			Title,
			Segmented,
			Tabbed
		}

		/// <summary>
		/// Forwards ICommand calls to whatever command the accessor returns at the moment of the
		/// call, not at construction.
		/// </summary>
		private class CommandProxy : ICommand {
			private readonly Func<ICommand> _sourceAccessor;
			public CommandProxy(Func<ICommand> commandAccessor) {
				_sourceAccessor = commandAccessor;
			}
			private ICommand Source { get { return _sourceAccessor(); } }

			bool ICommand.CanExecute(object parameter) {
				// Reports false while no command is assigned, so the builder's click handlers skip
				// Execute.
				return Source != null && Source.CanExecute( parameter );
			}

			event EventHandler ICommand.CanExecuteChanged {
				add { Source.CanExecuteChanged += value; }
				remove { Source.CanExecuteChanged -= value; }
			}

			void ICommand.Execute(object parameter) {
				Source.Execute( parameter );
			}
		}
	}
}
