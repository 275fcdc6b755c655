// Stand-in for MvvmCross 4's target bindings (MvvmCross.Binding.Bindings.Target): the view side of a binding,
// which sets a value on the target and reports the target's own changes; plus the reflection-based ones.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;
using MvvmCross.Binding.Bindings.Source;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Binding.Bindings.Target
{
	public class MvxTargetChangedEventArgs : EventArgs
	{
		public MvxTargetChangedEventArgs(object value)
		{
			Value = value;
		}

		public object Value { get; private set; }
	}

	public interface IMvxTargetBinding : IDisposable
	{
		Type TargetType { get; }
		MvxBindingMode DefaultMode { get; }
		void SetValue(object value);
		void SubscribeToEvents();
		event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
	}

	/// <summary>
	/// A target binding that can also read the target's current value (used by one-way-to-source bindings).
	/// </summary>
	public interface IMvxReadableTargetBinding : IMvxTargetBinding
	{
		bool TryGetValue(out object value);
	}

	public abstract class MvxTargetBinding : IMvxTargetBinding
	{
		private object _target;

		protected MvxTargetBinding(object target)
		{
			_target = target;
		}

		protected object Target
		{
			get { return _target; }
		}

		public abstract Type TargetType { get; }

		public virtual MvxBindingMode DefaultMode
		{
			get { return MvxBindingMode.OneWay; }
		}

		public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

		public abstract void SetValue(object value);

		public virtual void SubscribeToEvents()
		{
		}

		protected virtual void FireValueChanged(object newValue)
		{
			ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				ValueChanged = null;
				_target = null;
			}
		}
	}

	/// <summary>
	/// Converts the value to TargetType before SetValueImpl; changes the target reports while it is being set are
	/// not sent back.
	/// </summary>
	public abstract class MvxConvertingTargetBinding : MvxTargetBinding
	{
		private bool _isUpdatingTarget;

		protected MvxConvertingTargetBinding(object target)
			: base(target)
		{
		}

		public override void SetValue(object value)
		{
			var target = Target;
			if (target == null)
				return;
			var safeValue = MakeSafeValue(value);
			if (ShouldSkipSetValueForViewSpecificReasons(target, safeValue))
				return;
			_isUpdatingTarget = true;
			try
			{
				SetValueImpl(target, safeValue);
			}
			finally
			{
				_isUpdatingTarget = false;
			}
		}

		protected abstract void SetValueImpl(object target, object value);

		protected virtual bool ShouldSkipSetValueForViewSpecificReasons(object target, object value)
		{
			return false;
		}

		protected virtual object MakeSafeValue(object value)
		{
			return MvxValueConversion.ToType(value, TargetType);
		}

		protected override void FireValueChanged(object newValue)
		{
			if (_isUpdatingTarget)
				return;
			base.FireValueChanged(newValue);
		}
	}

	/// <summary>
	/// Sets a public property; when the target has an event "&lt;Property&gt;Changed" the binding is two-way by
	/// default and reports the property after each such event.
	/// </summary>
	public class MvxPropertyInfoTargetBinding : MvxConvertingTargetBinding, IMvxReadableTargetBinding
	{
		private readonly PropertyInfo _property;
		private readonly EventInfo _changedEvent;
		private Delegate _handler;

		public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo)
			: base(target)
		{
			_property = targetPropertyInfo;
			_changedEvent = target.GetType().GetEvent(targetPropertyInfo.Name + "Changed", BindingFlags.Public | BindingFlags.Instance);
		}

		protected PropertyInfo TargetPropertyInfo
		{
			get { return _property; }
		}

		public override Type TargetType
		{
			get { return _property.PropertyType; }
		}

		/// <summary>
		/// The default is two-way whenever the target has a public "&lt;Property&gt;Changed" event,
		/// and SubscribeToEvents then reports the property after each raise; in MvvmCross a plain
		/// property-info binding keeps the one-way default, and following that event belongs to its
		/// separate with-event property-info binding.
		/// </summary>
		public override MvxBindingMode DefaultMode
		{
			get { return _changedEvent != null ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay; }
		}

		protected override void SetValueImpl(object target, object value)
		{
			if (_property.SetMethod == null || !_property.SetMethod.IsPublic)
				return;
			if (value != null && !_property.PropertyType.IsInstanceOfType(value))
			{
				MvxTrace.Warning("Binding cannot set {0}.{1} to a {2}", target.GetType().Name, _property.Name, value.GetType().Name);
				return;
			}
			_property.SetValue(target, value);
		}

		public bool TryGetValue(out object value)
		{
			value = null;
			var target = Target;
			if (target == null || _property.GetMethod == null)
				return false;
			value = _property.GetValue(target);
			return true;
		}

		public override void SubscribeToEvents()
		{
			var target = Target;
			if (_changedEvent == null || target == null || _handler != null)
				return;
			_handler = MvxEventHandlers.Create(_changedEvent.EventHandlerType, () =>
			{
				object value;
				if (TryGetValue(out value))
					FireValueChanged(value);
			});
			_changedEvent.AddEventHandler(target, _handler);
		}

		protected override void Dispose(bool isDisposing)
		{
			var target = Target;
			if (isDisposing && _handler != null && target != null)
				_changedEvent.RemoveEventHandler(target, _handler);
			_handler = null;
			base.Dispose(isDisposing);
		}
	}

	/// <summary>
	/// Runs an ICommand when the target raises the named event (if the command can execute).
	/// </summary>
	public class MvxEventNameTargetBinding : MvxTargetBinding
	{
		private readonly EventInfo _event;
		private Delegate _handler;
		private ICommand _command;

		public MvxEventNameTargetBinding(object target, string targetEventName)
			: base(target)
		{
			_event = target.GetType().GetEvent(targetEventName, BindingFlags.Public | BindingFlags.Instance);
			_handler = MvxEventHandlers.Create(_event.EventHandlerType, OnEvent);
			_event.AddEventHandler(target, _handler);
		}

		public override Type TargetType
		{
			get { return typeof(ICommand); }
		}

		public override void SetValue(object value)
		{
			_command = value as ICommand;
		}

		private void OnEvent()
		{
			var command = _command;
			if (command != null && command.CanExecute(null))
				command.Execute(null);
		}

		protected override void Dispose(bool isDisposing)
		{
			var target = Target;
			if (isDisposing && _handler != null && target != null)
				_event.RemoveEventHandler(target, _handler);
			_handler = null;
			base.Dispose(isDisposing);
		}
	}

	/// <summary>
	/// Makes a handler of any void delegate type that calls an action.
	/// </summary>
	public static class MvxEventHandlers
	{
		public static Delegate Create(Type delegateType, Action action)
		{
			var invoke = delegateType.GetMethod("Invoke");
			var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
			var body = Expression.Invoke(Expression.Constant(action));
			return Expression.Lambda(delegateType, body, parameters).Compile();
		}
	}
}
