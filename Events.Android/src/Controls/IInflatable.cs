/*
 * A view of its own type that can inflate a layout resource and hold a data context.
 */
using System;

using Android.Views;

namespace Events.Android.Controls
{
	internal interface IInflatable<T> : IDisposable
		where T : View, IInflatable<T>
	{
		object DataContext { get; set; }
		T Inflate(int resourceId);
	}
}
