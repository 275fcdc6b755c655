/*
 * Compares ConferenceHomeSection objects by their Section value and their ordered list of
 * conference descriptions, using the description comparer for each element. GetHashCode folds the
 * events' hashes in list order with a factor of 17. Reordering the events therefore changes the
 * hash, just as it makes Equals fail.
 */
using System.Collections.Generic;
using System.Linq;
using Events.Domain.Entities;

namespace Events.Compares
{
	public class ConferenceHomeSectionComparer : IEqualityComparer<Data.DTO.ConferenceHomeSection>
	{
		private readonly ConferenceDescriptionEntityComparer _conferenceViewModelComparer = new ConferenceDescriptionEntityComparer();

		public bool Equals(Data.DTO.ConferenceHomeSection x, Data.DTO.ConferenceHomeSection y)
		{
			var result = x.Section == y.Section;

			// The same list instance, or two null lists, counts as equal without walking the
			// elements. A null list against a non-null one, even an empty one, is unequal.
			if (!ReferenceEquals(x.Events, y.Events))
			{
				if (x.Events != null && y.Events != null)
				{
					// The lists must hold equal events in the same order, matching GetHashCode.
					result &= x.Events.SequenceEqual(y.Events, _conferenceViewModelComparer);
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		public int GetHashCode(Data.DTO.ConferenceHomeSection obj)
		{
            int result = obj.Section?.GetHashCode() ?? 0;
				 
			// A null Events list adds nothing, so it hashes like an empty list; that is allowed,
			// because unequal objects may share a hash.
			if (obj.Events != null)
			foreach (var item in obj.Events)
			{
				result = result * 17 + _conferenceViewModelComparer.GetHashCode(item);
			}

			return result;
		}
	}
}
