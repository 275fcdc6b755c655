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
					// Except checks only that x has no item missing from y, so extra items in y or
					// differing counts still compare equal.
					result &= !x.Items.Except(y.Items, _conferenceViewModelComparer).Any();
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

			// Throws if Items is null, although Equals accepts null lists.
			foreach (ConferenceViewModel item in obj.Items)
			{
				code = code * 17 + _conferenceViewModelComparer.GetHashCode(item);
			}

			return code;
		}
    }
}
