/*
 * Returns the preferred culture for a given CultureInfoType.
 */
using System.Globalization;

namespace Events.Services.Localization 
{
	public interface ICultureInfoProvider
	{
        CultureInfo GetPreferredCultureForType(CultureInfoType type);
	}
}
