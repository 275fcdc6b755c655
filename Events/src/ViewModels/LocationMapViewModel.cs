/*
 * Shows a hall map image under a location name passed in by navigation. It reads the conference
 * color from the current conference, and its TrackCommand switches tracking on or off.
 */
using Events.Domain.Entities;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events.ViewModels
{
	public sealed class LocationMapViewModel : BaseViewModel
	{
		#region Parameters

		public class Parameters
		{
			public string Name { get; set; }

			public string ImageUrl { get; set; }
		}

		#endregion

		#region Lifecycle

		public LocationMapViewModel()
		{
		}

		/// <summary>
		/// Name becomes the screen title; a null parameters object throws NullReferenceException.
		/// </summary>
		public void Init(Parameters parameters)
		{
			Title = parameters.Name;
			ImageUrl = parameters.ImageUrl;
		}

		#endregion

		#region Properties
		public string ImageUrl
		{
			get;
			private set;
		}

        public string ConferenceColorHex 
        {
            // Resolves the conference manager on every read, so the current conference's setting
            // is used each time.
            get { return Mvx.Resolve<IConferenceManager>().CurrentConference.Settings.ConferenceColor; }
        }

		/// <summary>
		/// The view runs it with true when the map comes to the front and with false when it leaves.
		/// </summary>
		public IMvxCommand TrackCommand
		{
			get { return new MvxCommand<bool>(track => { if (track) StartTracking(); else FinishTracking(); }); }
		}

		#endregion

		#region BaseViewModel overrides

		public override string ScreenName
		{
			get
			{
				return "Hall maps";
			}
		}

		#endregion
	}
}
