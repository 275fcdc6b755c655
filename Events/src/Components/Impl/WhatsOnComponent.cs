/*
 * Registers a component under the name "WhatsOn" that opens WhatsOnListViewModel, shown with the
 * "ic_whats_on" image.
 */
using System;

using Events.ViewModels;

namespace Events.Components.Impl
{
    /// <summary>
    /// Whats on list widget component.
    /// </summary>
    [Component("WhatsOn")]
    public class WhatsOnComponent : GenericXmlComponent
    {
        protected override string SegmentImageName
        {
            get { return "ic_whats_on";}
        }

        protected override Type ViewModelType
        {
            get { return typeof(WhatsOnListViewModel); }
        }
    }
}
