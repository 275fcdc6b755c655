/*
 * Registers the "IndoorMap" component, giving its segment image, its view model and a navigation
 * bundle.
 */
using Events.Domain.Entities;
using Events.IOC;
using MvvmCross.Core.ViewModels;
using System;

namespace Events.Components.Impl
{
    [Component("IndoorMap")]

	public sealed class IndoorMapComponent : GenericXmlComponent
    {
		public IndoorMapComponent()
        {
        }

		protected override string SegmentImageName => "ic_indoormap";

		protected override Type ViewModelType => typeof(ViewModels.IndoorMapViewModel);

		/// <summary>
		/// Builds a fresh bundle on every read, holding "pagging_enabled" as the string "False".
		/// </summary>
		protected override MvxBundle Bundle => new MvxBundle { Data = { { "pagging_enabled", bool.FalseString } } };
	}
}
