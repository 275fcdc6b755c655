using System;
using Events.Utils;
using Events.ViewModels;

namespace Events.Components.Impl
{
    /// <summary>
    /// The documents list; its name is the screen title.
    /// </summary>
    [Component("Documents")]
    public sealed class DocumentsComponent : GenericXmlComponent
    {
        protected override string SegmentImageName
        {
            get { return IconResolver.SegmentIcons.Documents; }
        }

        protected override Type ViewModelType
        {
            get { return typeof(DocumentListViewModel); }
        }
    }
}
