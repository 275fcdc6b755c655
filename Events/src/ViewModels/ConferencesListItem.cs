/*
 * Represents one row of a conference list, which is either a section header or a conference. Only
 * conference rows can run ShowCommand, which navigates to OpenConferenceViewModel with the row's
 * id. NewSectionItem builds header rows with id 0, and FromViewModel copies display fields from a
 * ConferenceViewModel.
 */
using System.Windows.Input;
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
    public class ConferencesListItem : MvxNavigatingObject
    {
        private readonly ConferencesListItemType _type;
        private readonly int _id;
        private readonly MvxCommand _showCommand;

        public ConferencesListItem(ConferencesListItemType type, int id)
        {
            _type = type;
            _id = id;
            // The can-execute check reads the readonly type, so its answer never changes for a
            // given item.
            _showCommand = new MvxCommand(Show, () => _type == ConferencesListItemType.Conference);
        }

        public static ConferencesListItem NewSectionItem(string section)
        {
            return new ConferencesListItem(ConferencesListItemType.Section, 0)
            {
                Title = section
            };
        }

        #region Properties

        public int Id
        {
			get { return _id; }
		}
		
		public ConferencesListItemType Type
        {
			get { return _type; }
		}

		public string Status { get; private set; }

        public string Title { get; private set; }

        public string Time { get; private set; }

        public string Image { get; private set; }

        public string Color { get; private set; }

        public string IconUrl { get; private set; }

        public string City { get; private set; }

        public ICommand ShowCommand { get { return _showCommand; } }

        #endregion

        #region Commands

        internal void Show()
        {
            ShowViewModel<OpenConferenceViewModel>(new { conferenceId = Id });
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Place is copied into City and ImageUrl into Image; the display setters are private, so
        /// the values are fixed once the initializer has run.
        /// </summary>
        public static ConferencesListItem FromViewModel(ConferenceViewModel vm)
        {
            return new ConferencesListItem(ConferencesListItemType.Conference, vm.ConferenceId)
            {
                Status = vm.Status,
                Title = vm.Title,
                Time = vm.Time,
                City = vm.Place,
                Color = vm.Color,
                Image = vm.ImageUrl,
                IconUrl = vm.IconUrl,
            };
        }

        #endregion
    }
}
