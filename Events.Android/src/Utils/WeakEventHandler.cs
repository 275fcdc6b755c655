/*
 * Lets an event hold only a weak reference to its subscriber. MakeWeak builds a WeakEventHandler
 * for the handler's declaring type by reflection. That object turns the handler's method into an
 * open-instance delegate and exposes its own Invoke as the handler to subscribe, calling the
 * method on the target while it lives and calling the unregister callback once the target has been
 * collected.
 */
using System;
using System.Reflection;

namespace Events.Android.Utils
{
	public class WeakEventHandler<T, E> : IWeakEventHandler<E>
		where T: class
		where E: EventArgs
	{
		delegate void OpenEventHandler (T @this, object sender, E e);

		System.WeakReference _target;
		OpenEventHandler _openHandler;
		System.EventHandler<E> _handler;
		UnregisterCallback<E> _unsibscriber;

		public WeakEventHandler (System.EventHandler<E> eventHandler, UnregisterCallback<E> unsibscriber)
		{
			_target = new System.WeakReference (eventHandler.Target);
			// With a null target, CreateDelegate yields an open-instance delegate that takes the
			// object as its first argument, so no strong reference to the subscriber is kept.
			_openHandler = (OpenEventHandler)Delegate.CreateDelegate (typeof(OpenEventHandler), null, eventHandler.Method);
			// One stored delegate is handed out everywhere, so the unregister callback receives
			// the same instance that was subscribed.
			_handler = Invoke;
			_unsibscriber = unsibscriber;
		}

		public void Invoke (object sender, E args)
		{
			var target = (T)_target.Target;
			if (target != null)
				_openHandler (target, sender, args);
			else if (_unsibscriber != null) {
				_unsibscriber.Invoke(_handler);
				// Cleared so the unregister callback runs at most once.
				_unsibscriber = null;
			}
		}

		EventHandler<E> IWeakEventHandler<E>.Handler {
			get { return _handler; }
		}

		public static implicit operator EventHandler<E> (WeakEventHandler<T, E> @this)
		{
			return @this._handler;
		}
	}

	public static class EventHandlerUtils
	{
		public static EventHandler<E> MakeWeak<E>(EventHandler<E> eventHandler, UnregisterCallback<E> unregister) where E : EventArgs
		{
			if (eventHandler == null)
				throw new ArgumentNullException("eventHandler");

			// Static methods and null targets have no instance to hold weakly.
			if (eventHandler.Method.IsStatic || eventHandler.Target == null)
				throw new ArgumentException("Only instance methods are supported.", "eventHandler");

			var wehType = typeof(WeakEventHandler<,>).MakeGenericType(eventHandler.Method.DeclaringType, typeof(E));

			var wehConstructor = wehType.GetConstructor(new Type[] { typeof(EventHandler<E>), typeof(UnregisterCallback<E>) });
			var weh = (IWeakEventHandler<E>)wehConstructor.Invoke(new object[] { eventHandler, unregister });

			return weh.Handler;
		}
	}
}
