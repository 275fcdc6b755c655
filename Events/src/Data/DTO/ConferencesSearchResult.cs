/*
 * Carries a conference search reply as two lists of conference descriptions, the main results and
 * a separate featured list, both null until assigned.
 */
using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.Data.DTO
{
    public sealed class ConferencesSearchResult
    {
        public ConferencesSearchResult()
        {
        }

        public List<ConferenceDescriptionEntity> Result { get; set; }

        public List<ConferenceDescriptionEntity> Featured { get; set; }
    }
}
