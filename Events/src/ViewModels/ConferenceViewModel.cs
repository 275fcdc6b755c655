/*
 * Exposes one conference description entity to bindings as read-only properties, and navigates to
 * the open-conference screen when its command runs. Every display property reads straight through
 * to the entity passed to the constructor. IsRecent instead asks the conference accessor, resolved
 * from the MvvmCross container when the object is built, whether a stored conference with the same
 * id exists.
 */
using System.Windows.Input;
using Events.DAL.Accessors.Interface;
using Events.Domain.Entities;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
    public sealed class ConferenceViewModel : MvxViewModel
    {
        private readonly ConferenceDescriptionEntity _conferenceDescription;
        private IConferenceAccessor _conferenceAccessor = Mvx.Resolve<IConferenceAccessor>();

        public ConferenceViewModel(ConferenceDescriptionEntity description)
        {            
            _conferenceDescription = description;
        }

        public int ConferenceId { get { return _conferenceDescription.Id; } }
        public string Title { get { return _conferenceDescription.Title; } }
        public string Place { get { return _conferenceDescription.Place; } }
        public string Time { get { return _conferenceDescription.Time; } }
        public string Status { get { return _conferenceDescription.Status; } }
        /// <summary>
        /// Falls back to a fixed colour string when the entity carries none.
        /// </summary>
        public string Color { get { return _conferenceDescription.Color ?? "#ff0000"; } }
        public string IconUrl { get { return _conferenceDescription.Icon; } }
        public string ImageUrl { get { return _conferenceDescription.Background; } }

        public bool IsRecent 
        {
            get 
            {
                return _conferenceAccessor.GetById(ConferenceId) != null;
            }
        }

        public ICommand OpenCommand 
        { 
            get
            {
                return new MvxCommand(Open);
            }            
        }

        private void Open()
        {
            // The id travels as an anonymous-object navigation parameter, and the request is
            // tagged as a bookmark.
            var parameter = new { id = _conferenceDescription.Id };
            var requestedBy = new MvxRequestedBy(MvxRequestedByType.Bookmark);
            ShowViewModel<OpenConferenceViewModel>(parameter, requestedBy: requestedBy);
        }
    }
}
