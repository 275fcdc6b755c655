// Stand-in for MvvmCross 4's MvvmCross.Platform.Core singletons, main-thread dispatching and data consumers.
using System;

namespace MvvmCross.Platform.Core
{
	/// <summary>
	/// Each new instance becomes the Instance of its interface; the last one built wins.
	/// </summary>
	public abstract class MvxSingleton<TInterface>
		where TInterface : class
	{
		public static TInterface Instance { get; private set; }

		protected MvxSingleton()
		{
			Instance = this as TInterface;
		}
	}

	public interface IMvxMainThreadDispatcher
	{
		bool RequestMainThreadAction(Action action);
	}

	/// <summary>
	/// Base of the platform's dispatcher: building it makes it MvxSingleton&lt;IMvxMainThreadDispatcher&gt;.Instance.
	/// </summary>
	public abstract class MvxMainThreadDispatcher : MvxSingleton<IMvxMainThreadDispatcher>
	{
	}

	/// <summary>
	/// The platform's dispatcher (its singleton, else the one registered in the container); while there is none,
	/// there is no UI thread and an action runs at once.
	/// </summary>
	internal sealed class MvxInlineMainThreadDispatcher : IMvxMainThreadDispatcher
	{
		private static readonly MvxInlineMainThreadDispatcher Inline = new MvxInlineMainThreadDispatcher();

		public static IMvxMainThreadDispatcher Current
		{
			get
			{
				IMvxMainThreadDispatcher dispatcher = MvxSingleton<IMvxMainThreadDispatcher>.Instance;
				if (dispatcher == null && MvxSingleton<IoC.IMvxIoCProvider>.Instance != null)
					Mvx.TryResolve(out dispatcher);
				return dispatcher ?? Inline;
			}
		}

		public bool RequestMainThreadAction(Action action)
		{
			action();
			return true;
		}
	}

	public abstract class MvxMainThreadDispatchingObject
	{
		protected IMvxMainThreadDispatcher Dispatcher
		{
			get { return MvxInlineMainThreadDispatcher.Current; }
		}

		protected void InvokeOnMainThread(Action action)
		{
			Dispatcher.RequestMainThreadAction(action);
		}
	}

	public interface IMvxDataConsumer
	{
		object DataContext { get; set; }
	}

	public class MvxValueEventArgs<T> : EventArgs
	{
		public MvxValueEventArgs(T value)
		{
			Value = value;
		}

		public T Value { get; private set; }
	}
}
