/*
 * A view that exposes its read-only list of alert handlers.
 */
using System.Collections.Generic;
using Events.Services.Alert;

namespace Events.Android.Views
{
	public interface IAlertHandlerView {
		IReadOnlyList<IAlertHandler> AlertHandlers { get; }
	}
}
