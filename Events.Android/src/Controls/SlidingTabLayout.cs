/*
 * A horizontal scroll view holding one TimetableDayPickerLayout root, which is filled with one
 * child view per item of a ScheduleDaysAdapter. Tapping a child selects it and raises ItemClicked
 * with its position. SetSelection marks the matching child as selected and scrolls it to the
 * centre. Each child carries an ItemInfo in its Tag, and that position links clicks and selection
 * back to the adapter. The root is added to the view when it is attached and removed when it is
 * detached.
 */
using System;
using System.Linq;

using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Events.Android.Controls
{
    [Register("controls.SlidingTabLayout")]
    sealed class SlidingTabLayout
        : HorizontalScrollView
    {
        public SlidingTabLayout(Context context) : this(context, null) { }

        public SlidingTabLayout(Context context, IAttributeSet attrs) : this(context, attrs, 2131165571) { }

        public SlidingTabLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            int tabOffsetPx;

            using (var a = context.ObtainStyledAttributes(attrs, Resource.Styleable.SlidingTabLayout))
            {
                // Reads the first attribute of the SlidingTabLayout styleable as a pixel size,
                // with 0 as the default.
                tabOffsetPx = a.GetDimensionPixelSize(0, 0);
                a.Recycle();
            }

            HorizontalScrollBarEnabled = false;
            FillViewport = true;
            _root = NewRoot(context);
            _tabOffsetPx = tabOffsetPx;
        }

        private static TimetableDayPickerLayout NewRoot(Context context)
        {
            var root = new TimetableDayPickerLayout(context);

            root.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            // Turning off splitting keeps a multi-touch gesture from being shared among several
            // tabs.
            root.MotionEventSplittingEnabled = false;
            return root;
        }

        private readonly TimetableDayPickerLayout _root;
        private readonly int _tabOffsetPx;

        private Controls.Adapters.ScheduleDaysAdapter _adapter;

        public Controls.Adapters.ScheduleDaysAdapter Adapter
        {
            get
            {
                return _adapter;
            }
            set
            {
                // The rebuild runs only when a different adapter instance is set. Setting the same
                // adapter again does not refresh the children.
                if (_adapter != value)
                {
                    _adapter = value;
                    OnAdapterSet();
                }
            }
        }

        public sealed class ItemClickedEventArgs : EventArgs
        {
            public ItemClickedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        public event EventHandler<ItemClickedEventArgs> ItemClicked;

        /// <summary>
        /// Derives from Java.Lang.Object so that it can be stored in View.Tag. Obtain returns null
        /// for a view whose Tag holds no ItemInfo.
        /// </summary>
        sealed class ItemInfo
            : Java.Lang.Object
        {
            public ItemInfo(int position)
            {
                _position = position;
            }

            public static ItemInfo Obtain(View view)
            {
                return view.Tag as ItemInfo;
            }

            public int Position
            {
                get
                {
                    return _position;
                }
            }

            public void Save(View view)
            {
                view.Tag = this;
            }

            private readonly int _position;
        }

        protected override void OnAttachedToWindow()
        {
            AddView(_root, -1, -2);
            base.OnAttachedToWindow();
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            RemoveView(_root);
        }

        void OnAdapterSet()
        {
            // Handlers are detached from the old children before they are removed, so a discarded
            // view no longer drives selection.
            foreach (var i in _root.Children())
            {
                i.Click -= OnViewClick;
            }

            _root.RemoveAllViews();

            if (Adapter != null)
            {
                for (var i = 0; i < Adapter.Count; i++)
                {
                    // Each child is created new, with no view to reuse, and is tagged with its
                    // adapter index.
                    var child = Adapter.GetView(i, null, _root);
                    new ItemInfo(i).Save(child);
                    child.Click += OnViewClick;
                    _root.AddView(child);
                }
            }
        }

        private void OnViewClick(object sender, EventArgs e)
        {
            var view = (View)sender;
            var i = ItemInfo.Obtain(view);
            // A clicked tab is already on screen, so it is selected without scrolling.
            SetSelection(i.Position, false);

            if (ItemClicked != null)
            {
                ItemClicked(this, new ItemClickedEventArgs(i.Position));
            }
        }

        public void SetSelection(int position)
        {
            SetSelection(position, true);
        }

        private void SetSelection(int position, bool scrollToPosition)
        {
            // The selected state is refreshed on every call, even when the position has not
            // changed.
            foreach (var i in _root.Children()
                .Select(v => new { View = v, Info = ItemInfo.Obtain(v) })
                .Where(i => i.Info != null))
            {
                i.View.Selected = i.Info.Position == position;
            }

            if (_selectedPosition != position)
            {
                if (scrollToPosition)
                {
                    // Centring needs the view's width. Before layout, Width is 0, so the scroll is
                    // queued through AddOnGlobalLayoutAction instead.
                    if (Width > 0)
                    {
                        ScrollToPosition(position);
                    }
                    else
                    {
                        this.AddOnGlobalLayoutAction(() => ScrollToPosition(position));
                    }
                }

                _selectedPosition = position;
            }
        }

        /// <summary>
        /// -1 means nothing is selected yet, so a first SetSelection(0) counts as a change and
        /// scrolls.
        /// </summary>
        private int _selectedPosition = -1;

        private void ScrollToPosition(int position)
        {
            ScrollTo(_root.GetChildAt(position));
        }

        private void ScrollTo(View view)
        {
            // Centres the child: Left 300, width 100 and view width 400 give 300 + 50 - 200 = 150.
            ScrollTo(view.Left + view.Width / 2 - Width / 2, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _root.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
