/*
 * Adapter whose item views are tagged with their list position, so code holding only the view can
 * recover which item it shows.
 */
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;

namespace Events.Android.Controls.Adapters
{
	public class TaggedMvxAdapterWithChangedEvent : MvxAdapterWithChangedEvent
	{
		public TaggedMvxAdapterWithChangedEvent(global::Android.Content.Context context) : base(context)
		{
		}

		public override global::Android.Views.View GetView(int position, global::Android.Views.View convertView,
			global::Android.Views.ViewGroup parent)
		{
			var view = GetView(position, convertView, parent, ItemTemplateId);
			// The position is boxed as a Java Integer under the key from GetTagId, replacing any
			// earlier tag on a recycled view.
			view.SetTag(GetTagId(), new Java.Lang.Integer(position));
			return view;
		}

		public static int GetTagId() => Resource.Id.segmented_view;
	}
}
