/*
 * Backs the indoor map screen with the floors read through the accessor and the current
 * conference's color.
 */
using System.Collections.Generic;
using Events.DAL.Accessors.Interface;
using Events.Domain.Entities;
using Events.IOC;
using MvvmCross.Core.ViewModels;


namespace Events.ViewModels
{
	public class IndoorMapViewModel : BaseViewModel
    {

		private readonly IIndoorMapAccessor _accessor;

		public IndoorMapViewModel(IIndoorMapAccessor accessor)
        {
			_accessor = accessor;
		}

		public override string Title
		{
			get { return Strings.Title_indoor_map; }
		}

		/// <summary>
		/// Each read calls the accessor again; no list is cached here.
		/// </summary>
		public List<IndoorMapEntity> Floors => _accessor.GetAll();

		/// <summary>
		/// Resolves the conference manager on every read.
		/// </summary>
		public string ConferenceColorHex => MvvmCross.Platform.Mvx.Resolve<IConferenceManager>().CurrentConference.Settings.ConferenceColor;

		public override string ScreenName { get { return "Indoor maps"; } }

	}
}
