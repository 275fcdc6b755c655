/*
 * Base view for one scheduled event in a timetable. It binds itself to the event's view model
 * through its own MvvmCross binding context. Assigning Node pushes the node's model into that
 * context and builds the bindings on the first non-null model. Touch, long-click and pressed-state
 * changes recolour the image child, using colours that Prerender derives on the model and that the
 * view caches per node.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Events.Android.Utils;
using Events.Android.ValuesConversion;
using Events.Data.Domain;
using Events.Domain;
using Events.Domain.Entities;
using Events.Services;
using Events.ViewModels;
using Android.Widget;

namespace Events.Android.Controls
{
    public abstract class ScheduledEventView : RelativeLayout
        ,IOffscreenRenderableView
        ,IMvxBindingContextOwner
    {
        /// <summary>
        /// Created in Init by the context-based constructors; every binding this view makes goes
        /// through it.
        /// </summary>
        IMvxAndroidBindingContext _bindingContext;
        private bool _disposed;
        private Node _node;
        /// <summary>
        /// Set after the first CreateBindings call. Later models only replace DataContext, because
        /// bindings built earlier follow the data context.
        /// </summary>
        private bool binded = false;

        public ScheduledEventView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        { }

        public ScheduledEventView(Context context)
            : base(context)
        {
            Init();
        }

        public ScheduledEventView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init();
        }

        public ScheduledEventView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Init();
        }

        public IMvxBindingContext BindingContext
        {
            get { return _bindingContext; }

            // Assignments are ignored, so the context created in Init stays for the life of the
            // view.
            set { }
        }

        public Node Node
        {
            get { return _node; }
            set
            {
                // A null node skips this call, so the binding context keeps pointing at the
                // previous model.
                if (value != null)
                {
                    OnViewModelSet(value.Model);
                }
                // Clearing both cached colours makes the next press or release read colours from
                // the new node's model.
                _highlightedColor = default(global::Android.Graphics.Color);
                _defaultColor = default(global::Android.Graphics.Color);
                _node = value;
            }
        }

        private void OnViewModelSet(object model)
        {
            var dataConsumer = BindingContext;
            dataConsumer.DataContext = model;

            if (!binded && model != null)
            {
                CreateBindings();
                binded = true;
            }
        }

		protected virtual void CreateBindings()
		{
			var set = this.CreateBindingSet<ScheduledEventView, ScheduledViewModel>();

            set.Bind(TitleView).For(ed => ed.Text).To(vm => vm.Title);
			// The Click and LongClick events are bound by name to commands, so a tap runs
			// ShowSelfCommand and a long press runs ToggleFavoriteCommand.
			set.Bind (this).For ("Click").To (vm => vm.ShowSelfCommand);
            set.Bind(this).For("LongClick").To(vm => vm.ToggleFavoriteCommand);
            // The binding targets RightPadding, and EventPaddingConverter turns IsEventLast into
            // the padding value.
            set.Bind(this).For(v => v.RightPadding).To(vm => vm.IsEventLast).WithConversion(new EventPaddingConverter(), null);
			set.Apply();
		}


        private void Init()
        {
            if (_bindingContext == null)
            {
                _bindingContext = new MvxAndroidBindingContext(Context, layoutInflater: null);
            }
        }

        protected TextView TitleView
        {
            get
            {
                if (_titleView == null)
                {
                    // The lookup runs until it finds the view, then the result is cached. This
                    // needs a layout that contains EventView_Title to be inflated into this view.
                    _titleView = FindViewById<TextView>(Resource.Id.EventView_Title);
                }
                return _titleView;
            }
        }

        private TextView _titleView;

        public int RightPadding
        {
            get { return PaddingRight; }
            // Only the right padding changes; the other three sides are passed back as they are.
            set { SetPadding(PaddingLeft, PaddingTop, value, PaddingBottom); }
        }

        /// <summary>
        /// Prerender sets this to false.
        /// </summary>
        public bool Layouted { get; set; }

        protected View ImageView
        {
            get
            {
                if (_imageView == null)
                {
                    _imageView = FindViewById(Resource.Id.EventView_ImageView);
					// Touch and long-click handlers are attached here, during the first lookup of
					// the image view. A view whose ImageView is never read never receives them.
					this.SetTouchEvents ();
                }
                return _imageView;
            }
        }
        private View _imageView;


        public abstract IRender Render(MvxViewModel model);

        public abstract void Update(IRender render);

        /// <summary>
        /// Cached child wrappers are released and handlers are unsubscribed only when disposing.
        /// The flag and the base call run on both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_imageView != null)
                    {
                        _imageView.Dispose();
                        _imageView = null;
                    }

                    if (_titleView != null)
                    {
                        _titleView.Dispose();
                        _titleView = null;
                    }

					this.Touch -= this.OnTouch;
					this.LongClick -= this.OnLongClick;
				}

                _disposed = true;
            }
            base.Dispose(disposing);
        }

        #region Pressable Mechanic
        /// <summary>
        /// Down clears both flags, Up and Cancel set moved, and OnLongClick sets longClick.
        /// </summary>
        public bool moved = false;
        public bool longClick = false;

		private void OnTouch(object sender, TouchEventArgs e)
		{
			var vm = Node.Model;

			switch (e.Event.Action)
			{
			case MotionEventActions.Down:
				moved = false;
				longClick = false;
				break;
			case MotionEventActions.Up:
				// Invalidating makes the image view redraw with whatever background the
				// pressed-state logic last set.
				ImageView.Invalidate();
				moved = true;
				break;
			case MotionEventActions.Cancel:
				moved = true;
				ImageView.Invalidate();
				break;
			}
			// Subscribing to Touch consumes the event, so it is passed on to OnTouchEvent. That
			// keeps the view's own pressed state, click and long-click handling running, and those
			// drive DrawableStateChanged and the bound commands.
			this.OnTouchEvent(e.Event);
		}

        /// <summary>
        /// Records the last state that was applied, so the background changes only on a press or
        /// release transition, not on every drawable-state callback.
        /// </summary>
        private bool _statePressed;
        private global::Android.Graphics.Color _defaultColor;
        private global::Android.Graphics.Color _highlightedColor;

        /// <summary>
        /// A press applies the highlighted colour. A release restores the default colour, or
        /// transparency for CompanyInRoom events. Nothing happens until a Node is set.
        /// </summary>
        protected override void DrawableStateChanged()
        {
            base.DrawableStateChanged();

            if (Node != null)
            {
				var vm = Node.Model;
                if (Pressed)
                {
                    if (!_statePressed)
                    {
                        // Colours are cached the first time they are used for a node, so later
                        // changes to that node's model colours do not reach this view.
                        if (_highlightedColor == default(global::Android.Graphics.Color))
                        {
                            _highlightedColor = (global::Android.Graphics.Color)vm.HighlightedColor;
                        }

                        // A pressed CompanyInRoom event keeps its current background.
                        if (vm.Type != EventStyle.CompanyInRoom)
                        {
                            ImageView.SetBackgroundColor(_highlightedColor);
                        }

                        _statePressed = true;
                    }
                }
                else
                {
                    if (_statePressed)
                    {
                        if (_defaultColor == default(global::Android.Graphics.Color))
                        {
                            _defaultColor = (global::Android.Graphics.Color)vm.NativeColorObject;
                        }

                        if (vm.Type == EventStyle.CompanyInRoom)
                        {
                            ImageView.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
                        }
                        else
                        {
                            ImageView.SetBackgroundColor(_defaultColor);
                        }

                        _statePressed = false;
                    }
                }
            }

        }

		/// <summary>
		/// A long press puts the normal colour back at once, reading NativeColorObject directly
		/// rather than the cached default colour.
		/// </summary>
		private void OnLongClick(object sender, LongClickEventArgs e)
		{
			longClick = true;

			var vm = Node.Model;
			if (vm.Type == EventStyle.CompanyInRoom)
			{
				ImageView.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
			}
			else
			{
				ImageView.SetBackgroundColor((global::Android.Graphics.Color)vm.NativeColorObject);
			}

			ImageView.Invalidate();
		}

        private void SetTouchEvents()
        {
            this.Touch += OnTouch;
            this.LongClick += OnLongClick;
        }

		#endregion

	    /// <summary>
	    /// Assigns the node, which binds its model, and resets Layouted. Colours are derived only
	    /// when either stored colour is missing; both come from the model's Color string. For
	    /// "#FF0000", ParseColor gives alpha 255. HighlightedColor gets alpha 153 unless the model
	    /// is a NewTrackViewModel, and NativeColorObject keeps alpha 255.
	    /// </summary>
	    public virtual void Prerender(Node node)
	    {
		    var viewModel = node.Model;
		    Layouted = false;
		    Node = node;

		    if (viewModel != null)
		    {
			    if (viewModel.NativeColorObject == null
				    || viewModel.HighlightedColor == null)
			    {
				    // Color is a struct, so changing A below alters only this copy.
				    // NativeColorObject is parsed again and keeps the full alpha.
				    var color = global::Android.Graphics.Color.ParseColor(viewModel.Color);
				    if (!(node.Model is NewTrackViewModel))
				    {
					    color.A = 153; // 0.6 * 255
				    }
				    viewModel.HighlightedColor = color;
				    viewModel.NativeColorObject = global::Android.Graphics.Color.ParseColor(viewModel.Color);
			    }
		    }
	    }
    }
}
