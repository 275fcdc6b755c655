/*
 * Builds a two-segment attendees screen, with all attendees and favorites, and gives every
 * contact-list segment the same data provider, which is created once in the constructor. While the
 * screen is active it listens for update-applied messages on the main thread and reloads the
 * segments when one arrives. Resume subscribes and Pause unsubscribes, with the token field
 * marking whether a subscription is live.
 */
using System.Collections.Generic;
using System.Linq;
using Events.Components;
using Events.Components.Impl;
using Events.Utils.Messaging;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace Events.ViewModels
{
    public class MintAttendeesViewModel : SegmentedViewModel
    {
        private readonly IComponentManager _componentManager;
        private readonly IContactListDataProvider _dataProvider;
        /// <summary>
        /// Non-null only between Resume and Pause.
        /// </summary>
        private MvxSubscriptionToken _updateAppliedSubscription;

        public MintAttendeesViewModel(IComponentManager componentManager)
        {
            _componentManager = componentManager;
            _dataProvider = Mvx.IocConstruct<AttendeesListDataProvider>();
        }

        public override void Resume()
        {
            // Repeated Resume calls keep one subscription, so segments are not reloaded twice per
            // update.
            if (_updateAppliedSubscription != null)
            {
                return;
            }

            var messenger = Mvx.Resolve<IMvxMessenger>();
            _updateAppliedSubscription = messenger.SubscribeOnMainThread<UpdateAppliedMessage>(OnUpdateApplied);
        }

        public override void Pause()
        {
            // Pause without a prior Resume, or a second Pause, does nothing.
            if (_updateAppliedSubscription == null)
            {
                return;
            }

            var messenger = Mvx.Resolve<IMvxMessenger>();
            messenger.Unsubscribe<UpdateAppliedMessage>(_updateAppliedSubscription);
            _updateAppliedSubscription.Dispose();
            // Clearing the token lets the next Resume subscribe again.
            _updateAppliedSubscription = null;
        }

        protected virtual void OnUpdateApplied(MvxMessage message)
        {
            ReloadSegments();
        }

        protected override IReadOnlyList<UIComponent> LoadSubcomponents(IMvxBundle parameters)
        {
            // If no component is registered for the feature, FirstOrDefault gives null and the
            // first segment's Name is null.
            return new UIComponent[]
            {
                new AttendeesComponent {Name = _componentManager.GetUIComponentsForFeature("MintAttendees").FirstOrDefault()?.Name},
                new FavoriteAttendeesComponent {Name = Strings.Segment_attendees_favorites}
            };
        }

        public void OnSegmentedViewModelCreated(IMvxViewModel viewModel)
        {
            // View models that are not contact lists are skipped; each contact list gets the same
            // provider instance.
            var contactListViewModel = viewModel as BaseContactListViewModel;
            if (contactListViewModel == null)
            {
                return;
            }
            
            contactListViewModel.DataProvider = _dataProvider;
        }
    }
}
