using Android.Content;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Events.Android.Controls
{
	/// <summary>
	/// The drawer menu header: the conference logo shown either as text (TextStub) or as an image
	/// (ImageStub), from the header layout's text_stub and image_stub views.
	/// </summary>
	[Register("events.android.controls.InflatableMenuHeaderView")]
	sealed class InflatableMenuHeaderView
		: MvxInflatableView<InflatableMenuHeaderView>
	{
		public InflatableMenuHeaderView(Context context, IMvxLayoutInflaterHolder layoutInflater, object dataContext)
			: base(context, layoutInflater, dataContext)
		{
		}

		public View TextStub => FindViewById(Resource.Id.text_stub);

		public View ImageStub => FindViewById(Resource.Id.image_stub);
	}
}
