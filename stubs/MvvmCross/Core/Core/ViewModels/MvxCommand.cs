// Stand-in for MvvmCross 4's commands (MvvmCross.Core.ViewModels.MvxCommand).
using System;
using System.Windows.Input;

namespace MvvmCross.Core.ViewModels
{
	public interface IMvxCommand : ICommand
	{
		void RaiseCanExecuteChanged();
		void Execute();
		bool CanExecute();
	}

	public abstract class MvxCommandBase
	{
		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// CanExecuteChanged is raised at once on the calling thread to handlers the event holds
		/// strongly. MvvmCross instead keeps weak subscriptions by default and can raise the event
		/// on the main thread.
		/// </summary>
		public void RaiseCanExecuteChanged()
		{
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	public class MvxCommand : MvxCommandBase, IMvxCommand
	{
		private readonly Action _execute;
		private readonly Func<bool> _canExecute;

		public MvxCommand(Action execute, Func<bool> canExecute = null)
		{
			_execute = execute;
			_canExecute = canExecute;
		}

		public bool CanExecute(object parameter)
		{
			return _canExecute == null || _canExecute();
		}

		public bool CanExecute()
		{
			return CanExecute(null);
		}

		/// <summary>
		/// Does nothing while CanExecute is false.
		/// </summary>
		public void Execute(object parameter)
		{
			if (CanExecute(parameter))
				_execute();
		}

		public void Execute()
		{
			Execute(null);
		}
	}

	public class MvxCommand<T> : MvxCommandBase, IMvxCommand
	{
		private readonly Action<T> _execute;
		private readonly Func<T, bool> _canExecute;

		public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
		{
			_execute = execute;
			_canExecute = canExecute;
		}

		public bool CanExecute(object parameter)
		{
			return _canExecute == null || _canExecute(parameter == null ? default(T) : (T)parameter);
		}

		public bool CanExecute()
		{
			return CanExecute(null);
		}

		public void Execute(object parameter)
		{
			if (CanExecute(parameter))
				_execute(parameter == null ? default(T) : (T)parameter);
		}

		public void Execute()
		{
			Execute(null);
		}
	}
}
