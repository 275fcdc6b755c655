/*
 * Relays a recycler view's scroll callbacks as two .NET events, one for each scroll step and one
 * for each scroll state change.
 */
using System;
using Android.Support.V7.Widget;

namespace Events.Android.Controls
{
	/// <summary>
	/// Turns a recycler view's scroll callbacks into events whose sender is the recycler view.
	/// </summary>
	internal sealed class RecyclerViewScrollListener : RecyclerView.OnScrollListener
	{
		public sealed class ScrolledEventArgs : EventArgs
		{
			public ScrolledEventArgs(int dx, int dy)
			{
				Dx = dx;
				Dy = dy;
			}

			public int Dx { get; }

			public int Dy { get; }
		}

		public sealed class ScrollStateEventArgs : EventArgs
		{
			public ScrollStateEventArgs(int state)
			{
				State = state;
			}

			public int State { get; }
		}

		public event EventHandler<ScrolledEventArgs> Scrolled;

		public event EventHandler<ScrollStateEventArgs> ScrollStateChanged;

		public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
		{
			base.OnScrolled(recyclerView, dx, dy);
			// Handlers get the recycler view as sender, not this listener.
			Scrolled?.Invoke(recyclerView, new ScrolledEventArgs(dx, dy));
		}

		public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
		{
			base.OnScrollStateChanged(recyclerView, newState);
			// The state is RecyclerView's raw int scroll state (idle, dragging or settling).
			ScrollStateChanged?.Invoke(recyclerView, new ScrollStateEventArgs(newState));
		}
	}
}
