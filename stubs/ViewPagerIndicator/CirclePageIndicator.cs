// Stand-in for ViewPagerIndicator's CirclePageIndicator: a row of page dots that follows a ViewPager (drawing is a no-op).

using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace DK.Ostebaronen.Droid.ViewPagerIndicator
{
    public class CirclePageIndicator : View
    {
        ViewPager _viewPager;
        int _currentPage;

        public CirclePageIndicator(Context context) : base(context)
        {
        }

        public CirclePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // A tap on the dots (taken as one on their right side) turns to the next page, if any.
            Click += (sender, e) =>
            {
                if (_viewPager?.Adapter != null && _currentPage + 1 < _viewPager.Adapter.Count)
                    CurrentItem = _currentPage + 1;
            };
        }

        protected CirclePageIndicator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// When true the selected dot jumps to a page instead of sliding with the scroll.
        /// </summary>
        public bool Snap { get; set; }

        /// <summary>
        /// The page whose dot is filled; setting it moves the pager there.
        /// </summary>
        public int CurrentItem
        {
            get { return _currentPage; }
            set
            {
                if (_viewPager == null)
                    throw new InvalidOperationException("ViewPager has not been bound.");
                _viewPager.CurrentItem = value;
                _currentPage = value;
                Invalidate();
            }
        }

        public void SetViewPager(ViewPager view)
        {
            if (_viewPager == view)
                return;
            if (view.Adapter == null)
                throw new InvalidOperationException("ViewPager does not have adapter instance.");
            if (_viewPager != null)
                _viewPager.PageSelected -= OnPageSelected;
            _viewPager = view;
            _viewPager.PageSelected += OnPageSelected;
            _currentPage = _viewPager.CurrentItem;
            Invalidate();
        }

        void OnPageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            _currentPage = e.Position;
            Invalidate();
        }
    }
}
