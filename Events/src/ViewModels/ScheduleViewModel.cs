/*
 * Shows the schedule as three fixed segments: reports, favorites and what's on, in that order. The
 * navigation parameters are ignored, so the base class's "hash" lookup never runs, and reports, as
 * the first segment, starts selected.
 */
#region using

using System.Collections.Generic;
using System.Collections.Immutable;
using Events.Components;

#endregion

namespace Events.ViewModels
{
    public class ScheduleViewModel : SegmentedViewModel
    {
        public ScheduleViewModel() : base()
        {
        }


        protected override IReadOnlyList<UIComponent> LoadSubcomponents(MvvmCross.Core.ViewModels.IMvxBundle parameters)
        {
            return new UIComponent[]
            {
                new global::Events.Components.Impl.ReportsComponent(),
                new global::Events.Components.Impl.FavoritesComponent(),
                new global::Events.Components.Impl.WhatsOnComponent()
            };
        }
    }
}
