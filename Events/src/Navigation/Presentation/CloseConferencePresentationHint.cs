/*
 * Carries one immutable flag to the presenter: whether closing the conference was requested from
 * the menu.
 */
using MvvmCross.Core.ViewModels;

namespace Events.Navigation.Presentation
{
    /// <summary>
    /// Hint for ViewModel presentator to close current conference.
    /// </summary>
	public sealed class CloseConferencePresentationHint : MvxPresentationHint
	{
		private bool _fromMenu;
		
		public CloseConferencePresentationHint (bool fromMenu)
		{
			_fromMenu = fromMenu;
		}

		public bool FromMenu
		{
			get { return _fromMenu; }
		}

		public override string ToString ()
		{
			// Includes the flag so logs show where the close request came from.
			return string.Format ("[CloseConferencePresentationHint FromMenu={0}]", FromMenu);
		}
	}
}
