/*
 * Adapts two delegates to ICommand, so a view can bind to a command without a dedicated command
 * class.
 */
using System;
using System.Windows.Input;

namespace clUtils.gui {
	public class RelayCommand : ICommand {
		private Func<object, bool> _canExecute;

		private Action<object> _execute;


		public event EventHandler CanExecuteChanged;


		public RelayCommand(Func<object, bool> canExecute, Action<object> exec) {
			_canExecute = canExecute;
			_execute = exec;
		}


		/// <summary>
		/// A null predicate means the command can always run.
		/// </summary>
		public bool CanExecute(object parameter) {
			return (_canExecute == null || _canExecute(parameter) == true);
		}


		/// <summary>
		/// Nothing raises this automatically; bindings re-query CanExecute only when it is called.
		/// </summary>
		public void RaiseCanExecuteChanged() {
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}


		/// <summary>
		/// A null action makes Execute do nothing.
		/// </summary>
		public void Execute(object parameter) {
			_execute?.Invoke(parameter);
		}
	}
}
