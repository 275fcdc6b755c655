/*
 * Holds a row of segment tabs built from UI components and keeps one of them selected.
 * InitFromBundle stores the parameters, loads the components (by default, the subcomponents of the
 * component whose hash the bundle carries) and wraps each one in a SegmentItemViewModel, selecting
 * the first. Tabs report taps back through SelectedItem, which moves the selection flag and raises
 * Title, SelectedItem and SelectedIndex. ReloadSegments rebuilds the tabs from the stored
 * parameters and tries to keep the same selection.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using Events.Components;
using MvvmCross.Platform;
using Newtonsoft.Json;
using Events.Services;

#endregion

namespace Events.ViewModels
{
    public class SegmentedViewModel : BaseViewModel
    {
        private IReadOnlyList<UIComponent> _segments;
        private List<SegmentItemViewModel> _segmentedItems;
        private SegmentItemViewModel _segmentItem;
        /// <summary>
        /// Kept so that ReloadSegments can load the components again with the same parameters.
        /// </summary>
        protected MvvmCross.Core.ViewModels.IMvxBundle _initParameters;

        public SegmentedViewModel()
        {
        }

        public IReadOnlyList<UIComponent> Segments
        {
            get { return _segments; }
        }

        public IReadOnlyList<SegmentItemViewModel> SegmentItems
        {
            get { return _segmentedItems; }
        }

        public virtual SegmentItemViewModel SelectedItem
        {
            get { return _segmentItem; }
            set
            {
                // Assigning the current item again returns early, so no notifications fire;
                // otherwise the old item is deselected before the new one is flagged.
                if (_segmentItem == value)
                    return;

                if (_segmentItem != null)
                    _segmentItem.IsItemSelected = false;
                _segmentItem = value;
                if (_segmentItem != null)
                    _segmentItem.IsItemSelected = true;

				RaisePropertyChanged(() => Title); 
                RaisePropertyChanged(() => SelectedItem);
                RaisePropertyChanged(() => SelectedIndex);
            }
        }

        public int SelectedIndex
        {
            get
            {
                // Compares by reference and returns -1 when nothing in the list is selected.
                for (int i = 0; i < SegmentItems.Count; i++)
                {
                    if (SegmentItems[i] == SelectedItem)
                    {
                        return i;
                    }
                }
                return -1;
            }
            set { SelectedItem = SegmentItems[value]; }
        }

        public virtual bool IsPaggingEnabled
        {
            get { return true; }
        }

        public override string Title
        {
            get { return SelectedItem?.Title ?? string.Empty; }
        }



        protected override void InitFromBundle(MvvmCross.Core.ViewModels.IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);

            _initParameters = parameters;
            _segments = LoadSubcomponents(parameters);
            SetupSegmentItems();
        }

        protected virtual SegmentItemViewModel CreateSegmentItemViewModel(UIComponent component)
        {
            return new SegmentItemViewModel(component, this);

        }


        protected virtual IReadOnlyList<UIComponent> LoadSubcomponents(MvvmCross.Core.ViewModels.IMvxBundle parameters)
        {
            // A null result makes SetupSegmentItems return early, which leaves both lists null.
            if (parameters == null || !parameters.Data.ContainsKey("hash"))
                return null;

            var hash = parameters.Data["hash"];
            var componentResolver = Mvx.Resolve<Components.IComponentResolver>();
            var subcomponents = componentResolver.ComponentWithHash(hash).Subcomponents;
            return subcomponents;
        }


        protected void ReloadSegments()
        {
            _segments = LoadSubcomponents(_initParameters);
            var segmentViewModels = new List<SegmentItemViewModel>();
            if (_segments != null)
            {
                foreach (var component in _segments)
                {
                    var vm = CreateSegmentItemViewModel(component);
                    if (segmentViewModels.Count == 0)
                    {
                        vm.Left = true;
                    }
                    segmentViewModels.Add(vm);
                }
            }

            // Matching by component name keeps the same tab selected after the rebuild, even
            // though every item is a new instance.
            var viewModelToSelect = segmentViewModels.FirstOrDefault(i => i.Component.Name == SelectedItem.Component.Name);
            if(viewModelToSelect == null)
            {
                // SelectedIndex still searches the old list, because _segmentedItems is replaced
                // only further down. For example, if the third of three tabs was selected and its
                // component is missing from a new two-tab list, index 2 is not below 2, so the
                // first tab is chosen.
                var si = SelectedIndex;
                if (si < segmentViewModels.Count)
                {
                    viewModelToSelect = segmentViewModels[si];
                }
                else
                {
                    viewModelToSelect = segmentViewModels[0];                    
                }
            }
            viewModelToSelect.IsItemSelected = true;
            _segmentedItems = segmentViewModels;
			// Sets the field directly rather than through SelectedItem, so only the SegmentItems
			// and SelectedItem changes are raised.
			_segmentItem = viewModelToSelect;
            RaisePropertyChanged(() => SegmentItems);
            RaisePropertyChanged(() => SelectedItem);
        }

        private void SetupSegmentItems()
        {
            if (_segments == null)
                return;

            _segmentedItems = new List<SegmentItemViewModel>();

            foreach (var component in _segments)
            {
                var vm = CreateSegmentItemViewModel(component);
                // The first component becomes both the leftmost tab and the selection;
                // SelectedItem is assigned before that item is added to the list.
                if (_segmentedItems.Count == 0)
                {
                    vm.IsItemSelected = true;
                    vm.Left = true;
                    SelectedItem = vm;
                }

                _segmentedItems.Add(vm);
            }
        }
    }
}
