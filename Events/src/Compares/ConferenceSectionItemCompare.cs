using System.Collections.Generic;
using System.Linq;
using Events.ViewModels;

namespace Events.Compares
{
    public class ConferenceSectionItemCompare : IEqualityComparer<ConferenceSectionItem>
    {
		private readonly ConferenceViewModelCompare _conferenceViewModelComparer = new ConferenceViewModelCompare();

		public bool Equals(ConferenceSectionItem x, ConferenceSectionItem y)
		{
			bool result = object.Equals(x.SectionName, y.SectionName);
			// Items are compared only when they are different list objects; both null counts as
			// equal here.
			if (!object.ReferenceEquals(x.Items, y.Items))
			{
				if (x.Items != null && y.Items != null)
				{
					// Except checks both directions, so both lists must hold the same items; differing
					// counts of duplicate items still compare equal.
					result &= !x.Items.Except(y.Items, _conferenceViewModelComparer).Any()
						&& !y.Items.Except(x.Items, _conferenceViewModelComparer).Any();
				}
				else
				{
					result = false;
				}
			}

			return result;
		}

		public int GetHashCode(ConferenceSectionItem obj)
		{
			int code = obj.SectionName?.GetHashCode() ?? 0;

			// Combines the distinct items independently of order; a null list adds nothing.
			foreach (ConferenceViewModel item in (obj.Items ?? Enumerable.Empty<ConferenceViewModel>()).Distinct(_conferenceViewModelComparer))
			{
				code ^= _conferenceViewModelComparer.GetHashCode(item);
			}

			return code;
		}
    }
}
