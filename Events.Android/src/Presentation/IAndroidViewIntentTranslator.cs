using Android.Content;

using MvvmCross.Core.ViewModels;

namespace Events.Android.Presentation
{
	/// <summary>
	/// An implementation translates incoming MvxViewModelRequest to Android Intent   
	/// </summary>
	public interface IAndroidViewIntentTranslator
	{
		/// <summary>
		/// Translates a request to an intent
		/// </summary>
		/// <param name="request">The view model request.</param>
		Intent GetIntentFor(MvxViewModelRequest request);
	}
}
