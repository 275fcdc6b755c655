/*
 * Registers the "Gallery" component and backs its screen with the gallery view model.
 */
using System;

namespace Events.Components.Impl
{
	[Component("Gallery")]
	public sealed class GalleryComponent: GenericXmlComponent
	{
		protected override Type ViewModelType { get { return typeof(ViewModels.GalleryViewModel); } }
	}
	
}
