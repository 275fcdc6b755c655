/*
 * An MvvmCross view with a data context that can close itself.
 */
using MvvmCross.Core.Views;
using MvvmCross.Platform.Core;

namespace Events.Android.Views
{
	internal interface IModalView : IMvxView, IMvxDataConsumer
	{
		void Close();
	}
}
