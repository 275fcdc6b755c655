// Stand-in for MvvmCross 4's binding context (MvvmCross.Binding.BindingContext): the bindings of a view and the
// data context they all read; setting the data context passes it to every binding.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Binding.Bindings;
using MvvmCross.Platform.Core;

namespace MvvmCross.Binding.BindingContext
{
	public interface IMvxBindingContext : IMvxDataConsumer
	{
		event EventHandler DataContextChanged;
		void DelayBind(Action action);
		void RegisterBinding(object target, IMvxUpdateableBinding binding);
		void RegisterBindingWithClearKey(object clearKey, IMvxUpdateableBinding binding);
		void RegisterBindingsWithClearKey(object clearKey, IEnumerable<KeyValuePair<object, IMvxUpdateableBinding>> bindings);
		void ClearBindings(object clearKey);
		void ClearAllBindings();
	}

	public interface IMvxBindingContextOwner
	{
		IMvxBindingContext BindingContext { get; set; }
	}

	public class MvxBindingContext : IMvxBindingContext
	{
		private readonly List<KeyValuePair<object, IMvxUpdateableBinding>> _bindings = new List<KeyValuePair<object, IMvxUpdateableBinding>>();
		private readonly List<Action> _delayedActions = new List<Action>();
		private object _dataContext;

		public MvxBindingContext()
			: this(null)
		{
		}

		public MvxBindingContext(object dataContext)
		{
			_dataContext = dataContext;
		}

		public event EventHandler DataContextChanged;

		/// <summary>
		/// Passes the new value to every binding, then runs (once) the actions given to DelayBind.
		/// </summary>
		public object DataContext
		{
			get { return _dataContext; }
			set
			{
				_dataContext = value;
				foreach (var pair in _bindings.ToList())
					pair.Value.DataContext = value;
				if (_delayedActions.Count > 0)
				{
					var actions = _delayedActions.ToList();
					_delayedActions.Clear();
					foreach (var action in actions)
						action();
				}
				DataContextChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public virtual void DelayBind(Action action)
		{
			_delayedActions.Add(action);
		}

		public virtual void RegisterBinding(object target, IMvxUpdateableBinding binding)
		{
			_bindings.Add(new KeyValuePair<object, IMvxUpdateableBinding>(target, binding));
		}

		public virtual void RegisterBindingWithClearKey(object clearKey, IMvxUpdateableBinding binding)
		{
			RegisterBinding(clearKey, binding);
		}

		public virtual void RegisterBindingsWithClearKey(object clearKey, IEnumerable<KeyValuePair<object, IMvxUpdateableBinding>> bindings)
		{
			foreach (var pair in bindings)
				RegisterBinding(clearKey, pair.Value);
		}

		/// <summary>
		/// Disposes the bindings registered under the key (or for that target).
		/// </summary>
		public virtual void ClearBindings(object clearKey)
		{
			foreach (var pair in _bindings.Where(p => Equals(p.Key, clearKey)).ToList())
			{
				pair.Value.Dispose();
				_bindings.Remove(pair);
			}
		}

		public virtual void ClearAllBindings()
		{
			foreach (var pair in _bindings)
				pair.Value.Dispose();
			_bindings.Clear();
			_delayedActions.Clear();
		}
	}

	/// <summary>
	/// The binding contexts being built, innermost last; views created while one is registered bind into it.
	/// </summary>
	public interface IMvxBindingContextStack<TContext>
	{
		TContext Current { get; }
		void Push(TContext context);
		TContext Pop();
	}

	public class MvxBindingContextStack<TContext> : IMvxBindingContextStack<TContext>
		where TContext : class
	{
		[ThreadStatic]
		private static Stack<TContext> _stack;

		private static Stack<TContext> Stack
		{
			get { return _stack ?? (_stack = new Stack<TContext>()); }
		}

		public TContext Current
		{
			get { return Stack.Count == 0 ? null : Stack.Peek(); }
		}

		public void Push(TContext context)
		{
			Stack.Push(context);
		}

		public TContext Pop()
		{
			return Stack.Pop();
		}
	}

	/// <summary>
	/// Makes the context the current one until disposed.
	/// </summary>
	public sealed class MvxBindingContextStackRegistration<TBindingContext> : IDisposable
		where TBindingContext : class
	{
		private static readonly MvxBindingContextStack<TBindingContext> Stack = new MvxBindingContextStack<TBindingContext>();

		public MvxBindingContextStackRegistration(TBindingContext toRegister)
		{
			Stack.Push(toRegister);
		}

		/// <summary>
		/// Takes a view's BindingContext as it is typed on the view.
		/// </summary>
		public MvxBindingContextStackRegistration(IMvxBindingContext toRegister)
			: this((TBindingContext)(object)toRegister)
		{
		}

		public static TBindingContext Current
		{
			get { return Stack.Current; }
		}

		public void Dispose()
		{
			Stack.Pop();
		}
	}
}
