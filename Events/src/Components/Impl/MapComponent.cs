/*
 * Registers a component under the name "Map" that opens MapViewModel. It reads the map type from
 * the XML "type" attribute and sends it in the navigation bundle.
 */
using System;
using System.Xml.Serialization;

using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.ViewModels;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events.Components.Impl
{
	/// <summary>
	/// Map widget component.
	/// Opens Google Maps with pins on specified location
	/// </summary>
	[Component("Map")]
	public sealed class MapComponent : GenericXmlComponent
	{
		#region Constants

		public enum MapType
		{
			[XmlEnum("roadmap")]
			Roadmap,

            /// <summary>
            /// Normal has the same underlying value as Roadmap, so the two compare equal.
            /// </summary>
            [XmlEnum("satellite")]
            Satellite,

            /// <summary>
            /// The Android map's name for Roadmap.
            /// </summary>
            Normal = Roadmap
		}

		#endregion

		#region Component overrides
		protected override string SegmentImageName {
			get {
				return "ic_map";
			}
		}

        protected override Type ViewModelType
        {
            get { return typeof(MapViewModel); }
        }

		/// <summary>
		/// A new bundle is built on each read, so it always carries the current Type.
		/// </summary>
		protected override MvxBundle Bundle {
			get {
				var bundle = new MvxBundle();
				bundle.Write(new MapViewModel.Arguments(){Type = Type});
				return bundle;
			}
		}
		#endregion

		/// <summary>
		/// If the attribute is absent, Type keeps its default value, which is Roadmap.
		/// </summary>
		[XmlAttribute("type")]
		public MapType Type
		{ 
			get; 
			set;
		}
	}
}
