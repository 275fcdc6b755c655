/*
 * Registers the "Segment" component, which opens SegmentedViewModel and passes it a hash built
 * from the component's name, icon and subcomponent types.
 */
using System;
using System.Linq;
using Events.Components;
using Events.Domain.Entities;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events
{
    #region Segment

	[Component("Segment")]
	public class SegmentComponent : UIComponentGroup
	{
		public SegmentComponent () : base ()
		{
		}

		public override int GetHashCode ()
		{
			int res = Name.GetHashCode () + 13 * Icon.GetHashCode ();

			foreach (var subC in Subcomponents) 
			{
				// Each subcomponent adds the hash of its Component attribute name, so the result
				// depends on subcomponent order; Single throws unless the type carries exactly one
				// such attribute.
				var hash = subC.GetType().GetCustomAttributes(typeof(ComponentAttribute), false).Cast<ComponentAttribute>().Single().Name.GetHashCode();
				res = res * 17 + hash;
			}

			return res;
		}

		public override Type ViewModelType {
			get {
				return typeof(SegmentedViewModel);
			}
		}

		public override MvxBundle Bundle {
			get {
				return new MvxBundle { Data = {["hash"] = GetHashCode().ToString()} };
			}
		}
	}

	#endregion

}
