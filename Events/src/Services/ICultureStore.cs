/*
 * Exposes one stored CultureInfo through a read-only property.
 */
using System.Globalization;

namespace Events.Services
{
	public interface ICultureStore
	{
        CultureInfo CultureInfo { get; }
	}
}
