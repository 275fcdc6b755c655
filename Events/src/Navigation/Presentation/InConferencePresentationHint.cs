/*
 * Abstract MvvmCross presentation hint base that adds no members of its own.
 */
using MvvmCross.Core.ViewModels;

namespace Events.Navigation.Presentation
{
	public abstract class InConferencePresentationHint : MvxPresentationHint
	{
		protected InConferencePresentationHint ()
		{
		}
	}
}
