using System;

namespace Events.Services.l10n
{
    /// <summary>
    /// Provides a sort of predefined and localized DateTime to string convertions
    /// </summary>
    /// <remarks>
    /// WARNING: This interface is very local specific and must be removed when the Tablet app is rewritten
    /// </remarks>
    public interface IDateTimeFormatter
    {
        /// <summary>
        /// Formats a date and time in the format chosen by the provider.
        /// </summary>
        string Format(DateTime dateTime);
    }
}
