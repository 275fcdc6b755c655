/*
 * Compares conference view models by value, looking at nine displayed properties. Equals and
 * GetHashCode draw on the same nine properties, so a hashed set or Distinct call treats two models
 * with matching values as duplicates.
 */
using System.Collections.Generic;
using Events.ViewModels;

namespace Events.Compares
{
    public class ConferenceViewModelCompare : IEqualityComparer<ConferenceViewModel>
    {
        #region IEqualityComparer[ConferenceViewModel] implementation

        public bool Equals(ConferenceViewModel x, ConferenceViewModel y)
        {
            // Every one of the nine properties must match with ==, so a single differing field,
            // such as Status, makes the models unequal.
            return
                x.Color == y.Color &&
                x.ConferenceId == y.ConferenceId &&
                x.IconUrl == y.IconUrl &&
                x.ImageUrl == y.ImageUrl &&
                x.IsRecent == y.IsRecent &&
                x.Place == y.Place &&
                x.Status == y.Status &&
                x.Time == y.Time &&
                x.Title == y.Title;
        }

        /// <summary>
        /// Each step multiplies the running value by 17 and adds the next property's hash. For
        /// example, a Color hash of 3 and a ConferenceId hash of 5 give 3 * 17 + 5 = 56 after the
        /// second line.
        /// </summary>
        public int GetHashCode(ConferenceViewModel obj)
        {
            // A null Color starts the running value at 0.
            var hashCode = obj.Color != null ? obj.Color.GetHashCode() : 0;
            hashCode = (hashCode * 17) + obj.ConferenceId.GetHashCode();
            hashCode = (hashCode * 17) + (obj.IconUrl != null? obj.IconUrl.GetHashCode() : (int?)null) ?? 0;
            hashCode = (hashCode * 17) + (obj.ImageUrl != null? obj.ImageUrl.GetHashCode() : (int?)null) ?? 0;
            hashCode = (hashCode * 17) + obj.IsRecent.GetHashCode();
            hashCode = (hashCode * 17) + (obj.Place != null? obj.Place.GetHashCode() : (int?)null) ?? 0;
            hashCode = (hashCode * 17) + (obj.Status != null? obj.Status.GetHashCode() : (int?)null) ?? 0;
            hashCode = (hashCode * 17) + (obj.Time != null? obj.Time.GetHashCode() : (int?)null) ?? 0;
            hashCode = (hashCode * 17) + (obj.Title != null? obj.Title.GetHashCode() : (int?)null) ?? 0;
            return hashCode;
        }

        #endregion
    }
}
