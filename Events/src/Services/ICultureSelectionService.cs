/*
 * Applies a chosen culture and reports whether a culture is determined.
 */
using System.Globalization;

namespace Events.Services
{
	public interface ICultureSelectionService
	{
        void ApplyCulture(CultureInfo cultureInfo);

	    bool IsCultureDetermined { get; }
	}
}
