/*
 * Compares conference descriptions by value, for hashed collections or LINQ calls that take an
 * IEqualityComparer. Equals checks Id and eleven string fields; RegistrationStatus and ReadyStatus
 * are not compared. GetHashCode folds a subset of those same fields with a factor of 17, so any
 * two objects that Equals accepts get the same hash.
 */
using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.Compares
{
    public class ConferenceDescriptionEntityComparer : IEqualityComparer<ConferenceDescriptionEntity>
    {
        public bool Equals(ConferenceDescriptionEntity x, ConferenceDescriptionEntity y)
        {
            return x.Id == y.Id
                && x.Title == y.Title
                && x.Time == y.Time
                && x.Description == y.Description
                && x.ShortAlias == y.ShortAlias
                && x.Place == y.Place
                && x.Icon == y.Icon
                && x.Background == y.Background
                && x.Color == y.Color
                && x.Status == y.Status
                && x.AbsoluteUrl == y.AbsoluteUrl
                && x.RegistrationLink == y.RegistrationLink;
        }

        /// <summary>
        /// Title is left out of the hash. This keeps the hash consistent with Equals, because
        /// descriptions that are equal under Equals still hash alike.
        /// </summary>
        public int GetHashCode(ConferenceDescriptionEntity obj)
        {
            // Arithmetic is unchecked by default, so the repeated multiplication by 17 wraps on
            // overflow instead of throwing.
            int result = obj.Id.GetHashCode();
            result = result * 17 + obj.Time?.GetHashCode() ?? 0;
            result = result * 17 + obj.Description?.GetHashCode() ?? 0;
            result = result * 17 + obj.ShortAlias?.GetHashCode() ?? 0;
            result = result * 17 + obj.Place?.GetHashCode() ?? 0;
            result = result * 17 + obj.Icon?.GetHashCode() ?? 0;
            result = result * 17 + obj.Background?.GetHashCode() ?? 0;
            result = result * 17 + obj.Color?.GetHashCode() ?? 0;
            result = result * 17 + obj.Status?.GetHashCode() ?? 0;
            result = result * 17 + obj.AbsoluteUrl?.GetHashCode() ?? 0;
            result = result * 17 + obj.RegistrationLink?.GetHashCode() ?? 0;
            return result;
        }
    }
}
