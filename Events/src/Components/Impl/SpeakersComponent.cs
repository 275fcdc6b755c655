using System;
using Events.Utils;
using Events.ViewModels;

namespace Events.Components.Impl
{
    /// <summary>
    /// The speakers list; its name is the screen title.
    /// </summary>
    [Component("Speakers")]
    public sealed class SpeakersComponent : GenericXmlComponent
    {
        protected override string SegmentImageName
        {
            get { return IconResolver.SegmentIcons.Speakers; }
        }

        protected override Type ViewModelType
        {
            get { return typeof(SpeakerListViewModel); }
        }
    }
}
