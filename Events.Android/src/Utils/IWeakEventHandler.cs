/*
 * Exposes an event handler for subscription, plus a delegate type that receives a handler in order
 * to unregister it.
 */
using System;

namespace Events.Android.Utils
{
	public delegate void UnregisterCallback<E> (
		EventHandler<E> eventHandler)
		where E : EventArgs;

	public interface IWeakEventHandler<E>
		where E : EventArgs
	{
		EventHandler<E> Handler { get; }
	}
}
