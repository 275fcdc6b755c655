/*
 * Lets layout XML declare a linear layout whose children are produced by a
 * ContactViewSessionAdapter, under a fixed Java class name.
 */
using Android.Content;
using Android.Util;
using Events.Android.Controls.Adapters;

namespace Events.Android.Controls
{
	[global::Android.Runtime.Register("events.android.ContactViewSessionLinearLayout")]
	class ContactViewSessionLinearLayout : MvxAdaptedLinearLayout
	{
		/// <summary>
		/// XML inflation calls this two-argument form, which creates a new adapter for the given
		/// context.
		/// </summary>
		public ContactViewSessionLinearLayout(Context context, IAttributeSet attrs)
			: this(context, attrs, new ContactViewSessionAdapter(context))
		{

		}

		public ContactViewSessionLinearLayout(Context context, IAttributeSet attrs, ContactViewSessionAdapter adapter) : base(context, attrs, adapter)
		{
		}
	}
}
