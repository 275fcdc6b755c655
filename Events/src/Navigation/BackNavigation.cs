using MvvmCross.Core.ViewModels;

namespace Events.Navigation
{
	/// <summary>
	/// Navigation action that sends a pop request, so the presenter goes back one step.
	/// </summary>
	public class BackNavigation : MvxNavigatingObject, INavigationAction
	{
		/// <summary>
		/// Key, that specifies if Timetable view model should be shown after showing
		/// View model by navigation action.
		/// Value should be bool convertable string.
		/// </summary>
		public const string ShouldShowTimetableKey = "ShouldShowTimetable";

		private readonly IMvxBundle _parametersBundle;
		private readonly IMvxBundle _presentationBundle;

		private BackNavigation(IMvxBundle parametersBundle, IMvxBundle presentationBundle)
		{
			_parametersBundle = parametersBundle;
			_presentationBundle = presentationBundle;
		}

		public static INavigationAction CreateAction(IMvxBundle parametersBundle = null, IMvxBundle presentationBundle = null)
		{
			return new BackNavigation(parametersBundle, presentationBundle);
		}

		void INavigationAction.Invoke()
		{
			// The PopNavigation type lets the presenter pop the stack rather than push.
			var navRequest = new MvxRequestedBy(MvxRequestedByType.PopNavigation, "POP");
			ShowViewModel(GetType(), _parametersBundle, _presentationBundle, navRequest);
		}
	}
}
