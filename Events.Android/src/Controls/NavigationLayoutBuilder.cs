/*
 * Assembles header children inside a root layout. Callers set the left icon, centre content, right
 * view and their commands through chained With methods, then call Build. Build wraps each side
 * view in a clickable FrameLayout and passes both wrappers and the content to a strategy that
 * places them in the root. RebuildLeftButton and RebuildRightButton later swap one wrapper, using
 * the wrapper fields that Build filled in. The three factories differ only in the strategy they
 * supply.
 */
using System.Windows.Input;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Events.Android.Controls
{
	internal sealed class NavigationLayoutBuilder {
		private readonly Context _context;
		/// <summary>
		/// The header itself. Every wrapper and content view ends up as a direct child of this
		/// layout.
		/// </summary>
		private readonly ViewGroup _root;
		private readonly INavigationHierarchyBuildStrategy _strategy;
		private View _actionIconView;
		private View _additionalActionView;
		private View _actionView;
		private FrameLayout _additionalLayout;
		private FrameLayout _actionLayout;
		private ICommand _actionClickCommand;

		/// <summary>
		/// Private so that each builder is created with one of the three strategies.
		/// </summary>
		private NavigationLayoutBuilder(Context context, ViewGroup root, INavigationHierarchyBuildStrategy strategy) {
			_context = context;
			_root = root;
			_strategy = strategy;
		}

		public static NavigationLayoutBuilder CreateStaticTextBuilder(Context context, FrameLayout root) {
			return new NavigationLayoutBuilder( context, root, new StaticTextNavigationBuildStrategy( context ) );
		}

		public static NavigationLayoutBuilder CreateSegmentedBuilder(Context context, FrameLayout root) {
			return new NavigationLayoutBuilder( context, root, new SegmentedNavigationBuildStrategy( context ) );
		}

		public static NavigationLayoutBuilder CreateTabbedBuilder(Context context, FrameLayout root) {
			return new NavigationLayoutBuilder( context, root, new TabbedBuildStrategy( context ) );
		}

		public NavigationLayoutBuilder WithActionIcon(View actionIcon) {
			_actionIconView = actionIcon;
			return this;
		}

		public NavigationLayoutBuilder WithAction(View actionView) {
			_actionView = actionView;
			return this;
		}

		public NavigationLayoutBuilder WithAdditionalAction(View additionalAction) {
			_additionalActionView = additionalAction;
			return this;
		}

		private ICommand _additionalCommand;
		public NavigationLayoutBuilder WithAdditionalCommand(ICommand command) {
			_additionalCommand = command;
			return this;
		}

		private View CreateAdditionalView() {
			// Always returns a new wrapper. When no right view is set, the wrapper stays empty,
			// with no background, click handler or layout parameters.
			_additionalLayout = new FrameLayout( _context );
			if( _additionalActionView != null ) {
				_additionalLayout.SetBackgroundResource( Resource.Drawable.SelectableItemBackground );
				if( _additionalCommand != null )
					_additionalLayout.Click += (sender, args) =>
					{
						// Clicks pass a null parameter and run only when CanExecute agrees.
						if( _additionalCommand.CanExecute( null ) )
							_additionalCommand.Execute( null );
					};
				// Pinned to the right edge, full header height, and only as wide as its content.
				FrameLayout.LayoutParams layoutParams = new FrameLayout.LayoutParams( ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, GravityFlags.Right );
				_additionalLayout.LayoutParameters = layoutParams;
				_additionalLayout.AddView( _additionalActionView );
			}
			return _additionalLayout;
		}

		private View CreateActionView() {
			// Mirrors CreateAdditionalView for the left side, pinned to the left edge.
			_actionLayout = new FrameLayout( _context );
			if( _actionIconView != null ) {
				_actionLayout.SetBackgroundResource( Resource.Drawable.SelectableItemBackground );
				if( _actionClickCommand != null )
					_actionLayout.Click += (sender, args) => {
						if( _actionClickCommand.CanExecute( null ) )
							_actionClickCommand.Execute( null );
					};
				FrameLayout.LayoutParams layoutParams = new FrameLayout.LayoutParams( ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, GravityFlags.Left );
				_actionLayout.LayoutParameters = layoutParams;
				_actionLayout.AddView( _actionIconView );
			}
			return _actionLayout;
		}


		public NavigationLayoutBuilder WithActionClickCommand(ICommand command) {
			_actionClickCommand = command;
			return this;
		}
		/// <summary>
		/// All three views are handed to the strategy before Apply, because Apply adds them to the
		/// root together.
		/// </summary>
		public void Build() {
			_strategy.SetActionIcon( CreateActionView() );
			_strategy.SetAdditional( CreateAdditionalView() );
			_strategy.SetActionContent( _actionView );
			_strategy.Apply( _root );
		}

		public void RebuildLeftButton() {
			// The old wrapper is removed first so the new one does not sit beside it in the root.
			if( _actionLayout != null ) {
				_root.RemoveView( _actionLayout );
			}

			_strategy.SetActionIcon( CreateActionView() );
			_strategy.RebuildLeftButton( _root );
		}

		public void RebuildRightButton() {
			// Same replacement rule as RebuildLeftButton, for the right wrapper.
			if( _additionalLayout != null ) {
				_root.RemoveView( _additionalLayout );
			}

			_strategy.SetAdditional( CreateAdditionalView() );
			_strategy.RebuildRigthButton( _root );
		}
	}
}
