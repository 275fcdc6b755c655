/*
 * A transfer wrapper whose Result holds a list of conference home sections.
 */
using Events.Domain;
using System.Collections.Generic;

namespace Events.Data.DTO
{
    public sealed class ConferencesHomeResult
    {
        public ConferencesHomeResult()
        {

        }

        public List<ConferenceHomeSection> Result { get; set; }
    }
}
