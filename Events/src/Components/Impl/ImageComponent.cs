/*
 * Registers a component under the name "Image" that opens GalleryItem.
 */
using System;

using Events.ViewModels;

namespace Events.Components.Impl
{
    /// <summary>
    /// Photo/image widget component.
    /// </summary>
    [Component("Image")]
    public sealed class ImageComponent : GenericXmlComponent
    {
        protected override Type ViewModelType
        {
            get { return typeof(GalleryItem); }
        }
    }
}
