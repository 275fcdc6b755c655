/*
 * Data-transfer shape for one home page section: a section name paired with the list of conference
 * descriptions shown under it.
 */
using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.Data.DTO
{
    public sealed class ConferenceHomeSection
    {
        public ConferenceHomeSection()
        { 
        }

        public string Section { get; set; }

        public List<ConferenceDescriptionEntity> Events { get; set; }
    }
}
