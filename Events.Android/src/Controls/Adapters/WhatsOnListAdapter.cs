/*
 * Builds the list's rows from the What's On view model: each entry of viewModel.Sections is
 * followed by the cells at the same index in viewModel.Cells. Each row then gets one of three view
 * types and layouts. Reports whose EventEntity.Style is CommonEvent use the common-event layout,
 * other reports use the regular item layout, and every other item is a section header.
 * SectionsPositions lists the header indexes and is rebuilt lazily after each new item source.
 */
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.Droid.BindingContext;
using System;
using Android.Text;
using Android.Util;
using Android.Graphics;
using Events.Data.Domain;

namespace Events.Android.Controls.Adapters
{
    class WhatsOnListAdapter : MvxAdapter
    {
        /// <summary>
        /// ViewTypeCount counts these names, so adding a member here adds a recycled view type.
        /// </summary>
        public enum ViewTypes
        {
            report,
            section,
            commonEvent
        }

        Events.ViewModels.WhatsOnListViewModel viewModel;
        /// <summary>
        /// Null means not yet computed; read it only through SectionsPositions.
        /// </summary>
        List<int> _sectionsPositions;

        public WhatsOnListAdapter(Context context, IMvxAndroidBindingContext bindingContext, Events.ViewModels.WhatsOnListViewModel viewModel) : base(context, bindingContext)
        {
            this.viewModel = viewModel;
        }

        /// <summary>
        /// The incoming list only acts as a type check: anything but a List of
        /// FavoriteReportViewModel clears the adapter, and otherwise the rows come from the view
        /// model. Example: Sections [A, B] with Cells [[r1, r2], [r3]] gives [A, r1, r2, B, r3].
        /// </summary>
        protected override void SetItemsSource(System.Collections.IEnumerable list)
        {
            // Drops cached header positions so they are recomputed for the new rows.
            _sectionsPositions = null;
            var reports = list as List<Events.ViewModels.FavoriteReportViewModel>;
            if (reports == null)
            {
                base.SetItemsSource(null);
                return;
            }

            List<object> dataSorce = new List<object>();
            var sections = this.viewModel.Sections;
            var viewmodelCells = this.viewModel.Cells;
            // Cells must hold at least as many groups as Sections has entries; Cells[i] goes under
            // Sections[i].
            for (int i = 0; i < sections.Length; i++)
            {
                dataSorce.Add(sections[i]);
                dataSorce.AddRange(viewmodelCells[i]);
            }
            base.SetItemsSource(dataSorce);

        }

        /// <summary>
        /// Worked out on first read and cached; SetItemsSource resets the cache, so the positions
        /// follow the current item source.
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

        /// <summary>
        /// Walks every row and keeps the indexes whose view type is section; for [A, r1, r2, B, r3]
        /// this yields [0, 3].
        /// </summary>
        List<int> GetSectionsPositions()
        {
            List<int> positions = new List<int>();
            for (int i = 0; i < Count; i++)
            {
                var viewType = this.GetItemViewType(i);
                if (viewType == (int)ViewTypes.section)
                {
                    positions.Add(i);
                }
            }
            return positions;
        }

        public override int GetItemViewType(int position)
        {
            var item = GetRawItem(position);
            if (item is Events.ViewModels.FavoriteReportViewModel)
            {
                var style = (item as Events.ViewModels.FavoriteReportViewModel).EventEntity.Style;
                if (style == SessionStyle.CommonEvent)
                    return (int)ViewTypes.commonEvent;
                else
                    return (int)ViewTypes.report;
            }

            return (int)ViewTypes.section;
        }

        public override int ViewTypeCount
        {
            get
            {
                return Enum.GetNames(typeof(ViewTypes)).Length;
            }
        }

        /// <summary>
        /// templateId is ignored and the layout is chosen from the item by the same rule
        /// GetItemViewType uses, so the two must change together.
        /// </summary>
        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            int layoutId;
            if (dataContext is Events.ViewModels.FavoriteReportViewModel)
            {
                var style = (dataContext as Events.ViewModels.FavoriteReportViewModel).EventEntity.Style;
                if (style == SessionStyle.CommonEvent)
                    layoutId = Resource.Layout.v_today_list_item_common_event;
                else
                    layoutId = Resource.Layout.v_today_list_item;
            }
            else
            {
                layoutId = Resource.Layout.section_item;
            }

            return base.GetBindableView(convertView, dataContext, layoutId);
        }
    }
}
