/*
 * View model for one named section of conferences, holding its items in an observable collection
 * exposed through its interface, with AppendItem and RemoveItem as the ways to change it.
 */
using Events.DataBindings;
using System.Collections.Generic;

namespace Events.ViewModels
{
    public sealed class ConferenceSectionItem
    {
        private readonly string _sectionName;
        private readonly SimpleObservableCollection<ConferenceViewModel> _sectionItems;

        /// <summary>
        /// Internal, so sections are built only within this assembly; the name is fixed for the
        /// object's lifetime.
        /// </summary>
        internal ConferenceSectionItem(string sectionName, IEnumerable<ConferenceViewModel> sectionItems)
        {
            _sectionItems = new SimpleObservableCollection<ConferenceViewModel>(sectionItems);
            _sectionName = sectionName;
        }

        public string SectionName
        { 
            get { return _sectionName; }
        }

        public IObservableCollection<ConferenceViewModel> Items
        { 
            get { return _sectionItems; }
        }

        public void AppendItem(ConferenceViewModel item)
        {
            _sectionItems.Add(item);
        }

        public void RemoveItem(ConferenceViewModel item)
        {
            _sectionItems.Remove(item);
        }
    }
}
