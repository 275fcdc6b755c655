/*
 * Builds an about screen with three segments, in this order: description, outdoor map and indoor
 * map.
 */
namespace Events.ViewModels
{
    using Events.Components;
    using Events.Components.Impl;
    using MvvmCross.Core.ViewModels;
    using System.Collections.Generic;

    public sealed class AboutWithMapsViewModel : SegmentedViewModel
    {
        public AboutWithMapsViewModel()
        {

        }

        protected override IReadOnlyList<UIComponent> LoadSubcomponents(IMvxBundle parameters)
        {
            // Creates fresh component instances on each call.
            return new UIComponent[] {new AboutDescriptionComponent(), new MapComponent(), new IndoorMapComponent()};
        }
    }
}
