/*
 * Flattens the favorites view model into one list in which each day header is followed by that
 * day's report rows, and shows the two kinds of item with different row layouts. SetItemsSource
 * builds this list from viewModel.DayDates and viewModel.Cells rather than from the list it is
 * given; that list only decides whether anything is shown. It also clears the cached section
 * positions, so the next read of SectionsPositions recomputes them through GetItemViewType.
 */
using System;
using Android.Content;
using Android.Views;
using Events.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using System.Collections;
using System.Collections.Generic;
using Android.Widget;

namespace Events.Android.Controls.Adapters
{
    internal class FavoriteGroupedListAdapter : MvxAdapter
    {
        private FavoritesListViewModel viewModel;

        public FavoriteGroupedListAdapter(Context context, IMvxAndroidBindingContext bindingContext, FavoritesListViewModel viewModel)
            : base(context, bindingContext)
        {
            this.viewModel = viewModel;
        }

        protected override void SetItemsSource(IEnumerable list)
        {
            _sectionsPositions = null;
            // Any source that is not a List<FavoriteReportViewModel>, null included, clears the
            // adapter.
            var reports = list as List<FavoriteReportViewModel>;

            if (reports == null)
            {
                base.SetItemsSource(null);
                return;
            }

            var items = new List<object>();

            var headers = viewModel.DayDates;
            var reportsByDaysList = viewModel.Cells;

            // Header i is paired with Cells[i], so Cells needs at least as many entries as
            // DayDates; headers [d1,d2] with cells [[a,b],[c]] give d1,a,b,d2,c.
            for (int i = 0; i < headers.Length; i++)
            {
                items.Add(headers[i]);
                items.AddRange(reportsByDaysList[i]);
            }

            base.SetItemsSource(items);
        }

        List<int> _sectionsPositions;
        /// <summary>
        /// Computed on first access and cached; SetItemsSource resets the cache, so positions reflect
        /// the current list.
        /// </summary>
        public List<int> SectionsPositions
        {
            get
            {
                if (_sectionsPositions == null)
                {
                    _sectionsPositions = GetSectionsPositions();
                }
                return _sectionsPositions;
            }
            private set { _sectionsPositions = value; }
        }

        private List<int> GetSectionsPositions()
        {
            var positions = new List<int>();
            // Scans every position; for d1,a,b,d2,c this yields header positions 0 and 3.
            for (int i = 0; i < Count; i++)
            {
                var viewType = GetItemViewType(i);
                if (viewType == (int) ViewTypes.daySection)
                    positions.Add(i);
            }
            return positions;
        }

        public enum ViewTypes
        {
            report = 0,
            daySection = 1
        }

        public override int GetItemViewType(int position)
        {
            object item = GetRawItem(position);
            // Anything that is not a report, such as a day header, counts as a day section.
            if (item is FavoriteReportViewModel)
            {
                return (int)ViewTypes.report;
            }
            return (int)ViewTypes.daySection;
        }

        public override int ViewTypeCount
        {
            get { return Enum.GetNames(typeof (ViewTypes)).Length; }
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            // The template id passed in is ignored, and the layout is chosen from the item's type
            // instead.
            var layoutId = dataContext is FavoriteReportViewModel ? Resource.Layout.ListRowFavoriteItem : Resource.Layout.ListRowDaySection;
            return base.GetBindableView(convertView, dataContext, layoutId);
        }
    }
}
