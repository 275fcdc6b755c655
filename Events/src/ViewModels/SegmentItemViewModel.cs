/*
 * Wraps one UIComponent as a tab of a SegmentedViewModel. It exposes the component's name, icon,
 * view model type and bundle, and tracks whether the tab is selected and whether it is the
 * leftmost one. On tap it makes itself the parent's SelectedItem. When state is saved, only the
 * component's name is stored; on reload the component is found again by that name among the
 * current conference's UI components.
 */
#region using

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using System.Windows.Input;

#endregion

namespace Events.ViewModels
{
    public class SegmentItemViewModel : BaseViewModel
    {
        private const string selectedTitleColor = "#ffffff";
        public const string RequestedByAdditional = "segment_item";

        readonly SegmentedViewModel _segmentedViewModel;
        Components.UIComponent _component;

        bool? _isPaggingEnabled;

        public SegmentItemViewModel(Components.UIComponent component, SegmentedViewModel segmentedViewModel)
        {
            _component = component;
            _segmentedViewModel = segmentedViewModel;
        }

        string backupString;
        /// <summary>
        /// A non-null value replaces the component name as the title. The setter raises Title
        /// rather than BackupString, because Title is what the view shows.
        /// </summary>
        public string BackupString
        {
            get
            {
                return backupString;
            }
            set
            {
                backupString = value;
                RaisePropertyChanged(() => Title);
            }

        }

        public Components.UIComponent Component { get { return _component; } }

        public override string Title { get { return BackupString ?? _component.Name; } }

        public virtual bool IsPaggingEnabled
        {
            get
            {
                // Worked out once and then cached. With no bundle or no "pagging_enabled" key the
                // result is true. A value that bool.TryParse accepts is used as it is, and
                // anything else, such as "yes", gives false.
                if (_isPaggingEnabled == null)
                {
                    string isPagging;
                    if (_component.Bundle != null && _component.Bundle.Data.TryGetValue("pagging_enabled", out isPagging))
                    {
                        bool result;
                        if (!bool.TryParse(isPagging, out result))
                        {
                            result = false;
                        }
                        _isPaggingEnabled = result;
                    }
                    else
                    {
                        _isPaggingEnabled = true;
                    }
                }
                return _isPaggingEnabled.Value;
            }
        }

        public string IconName { get { return _component.SegmentImageName; } }

        public System.Type ViewModelType
        {
            get
            {
                return _component.ViewModelType;
            }
        }


        public IMvxBundle Parameters
        {
            get
            {
                var component = _component;
                return component.Bundle;
            }
        }


        bool _isItemSelected;



        public bool IsItemSelected
        {
            get { return _isItemSelected; }
            set
            {
                _isItemSelected = value;
                RaisePropertyChanged(() => IsItemSelected);
                // ItemBackground is derived from the selection flag, so it is raised together with
                // it.
                RaisePropertyChanged(() => ItemBackground);
            }
        }

        public SegmentStates ItemBackground
        {
            get
            {
                // The Left flag picks the leftmost-tab variant of each state; SegmentedViewModel
                // sets Left only on the first tab.
                if (IsItemSelected)
                    return _left ? SegmentStates.Left : SegmentStates.Middle;
                return _left ? SegmentStates.LeftSelect : SegmentStates.MiddleSelect;
            }
        }

        bool _left;
        public bool Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public ICommand SelectSegment
        {
            get
            {
                // A new command is created on each read. It only sets the parent's SelectedItem,
                // and that setter clears the previous tab's flag and sets this one's.
                return new MvxCommand(OnClick);
            }
        }

        internal void OnClick()
        {
            _segmentedViewModel.SelectedItem = this;
        }

        const string field_component_name = "component_viewModelType";
        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            // A null bundle skips saving the name, but the base class still saves its own state.
            if (bundle != null)
            {
                bundle.Data[field_component_name] = _component.Name;
            }
            base.SaveStateToBundle(bundle);
        }

        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);

            if (state != null && state.Data != null && state.Data.ContainsKey(field_component_name))
            {
                var comps = Mvx.Resolve<IConferenceManager>().CurrentConference.Settings.UIComponents;
                string componentName =state.Data[field_component_name];

                // Every component is checked, so if names repeat, the last match wins. When
                // nothing matches, the component given to the constructor is kept.
                foreach (var item in comps)
                {
                    if (item.Name.Equals(componentName))
                        _component = item;
                }


                base.Init(state);
            }
        }
    }
}
