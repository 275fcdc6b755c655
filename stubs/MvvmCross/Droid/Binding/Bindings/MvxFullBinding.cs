// Stand-in for MvvmCross 4's bindings (MvvmCross.Binding.Bindings): a source step joined to a target binding in a mode.
using System;
using MvvmCross.Binding.Bindings.Source;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Binding.Bindings
{
	public interface IMvxBinding : IDisposable
	{
	}

	public interface IMvxUpdateableBinding : IMvxBinding
	{
		object DataContext { get; set; }
	}

	/// <summary>
	/// OneWay and TwoWay show the source on the target and follow its changes; TwoWay and OneWayToSource write the
	/// target's changes into the source (OneWayToSource also its value when the data context is set); OneTime shows
	/// the source when the data context is set. Changes reported off the main thread are applied on it.
	/// </summary>
	public class MvxFullBinding : IMvxUpdateableBinding
	{
		private readonly IMvxSourceStep _sourceStep;
		private readonly IMvxTargetBinding _targetBinding;
		private readonly MvxBindingMode _mode;
		private object _dataContext;
		private bool _isUpdatingSource;
		private bool _disposed;

		public MvxFullBinding(MvxBindingRequest request, IMvxTargetBinding targetBinding)
		{
			_targetBinding = targetBinding;
			_mode = request.Description.Mode == MvxBindingMode.Default ? targetBinding.DefaultMode : request.Description.Mode;
			_sourceStep = MvxSourceStep.Create(request.Description.Source);
			_sourceStep.TargetType = targetBinding.TargetType;
			if (_mode == MvxBindingMode.OneWay || _mode == MvxBindingMode.TwoWay)
				_sourceStep.Changed += (s, e) => OnSourceChanged();
			if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
			{
				_targetBinding.SubscribeToEvents();
				_targetBinding.ValueChanged += (s, e) => UpdateSource(e.Value);
			}
			DataContext = request.Source;
		}

		public object DataContext
		{
			get { return _dataContext; }
			set
			{
				if (_disposed)
					return;
				_dataContext = value;
				_sourceStep.DataContext = value;
				if (_mode == MvxBindingMode.OneWayToSource)
				{
					object current;
					var readable = _targetBinding as IMvxReadableTargetBinding;
					if (readable != null && readable.TryGetValue(out current))
						UpdateSource(current);
				}
				else
				{
					UpdateTarget();
				}
			}
		}

		private void OnSourceChanged()
		{
			if (_isUpdatingSource)
				return;
			var dispatcher = MvxSingleton<IMvxMainThreadDispatcher>.Instance;
			if (dispatcher != null)
				dispatcher.RequestMainThreadAction(UpdateTarget);
			else
				UpdateTarget();
		}

		private void UpdateTarget()
		{
			if (_disposed)
				return;
			try
			{
				var value = _sourceStep.GetValue();
				if (value == MvxBindingConstant.DoNothing)
					return;
				if (value == MvxBindingConstant.UnsetValue)
					value = null;
				_targetBinding.SetValue(value);
			}
			catch (Exception exception)
			{
				MvxTrace.Warning("Problem seen during binding execution for {0} - {1}", _targetBinding.GetType().Name, exception);
			}
		}

		private void UpdateSource(object value)
		{
			if (_disposed)
				return;
			_isUpdatingSource = true;
			try
			{
				_sourceStep.SetValue(value);
			}
			catch (Exception exception)
			{
				MvxTrace.Warning("Problem seen while updating the source from {0} - {1}", _targetBinding.GetType().Name, exception);
			}
			finally
			{
				_isUpdatingSource = false;
			}
		}

		public void Dispose()
		{
			if (_disposed)
				return;
			_disposed = true;
			_sourceStep.Dispose();
			_targetBinding.Dispose();
		}
	}
}
