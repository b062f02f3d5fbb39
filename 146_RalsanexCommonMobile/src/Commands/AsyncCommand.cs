/*
 * Wraps an asynchronous delegate as a command that reports itself as not executable while a run is
 * in progress, so a second tap during the await is refused by CanExecute. ExecuteAsync sets the
 * busy flag, raises CanExecuteChanged, awaits the delegate, and then clears the flag in a finally
 * block. Execute, ExecuteIfCan and ExecuteAsyncIfCan all route through ExecuteAsync.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Commands
{
    public class AsyncCommand<T> : IAsyncCommand
    {
        /// <summary>
        /// Null when no predicate is given, in which case only the busy flag decides CanExecute.
        /// </summary>
        private readonly Func<T, bool> _canExecute;
        private readonly Func<T, Task> _execute;

        private bool _executionInProgress;

        public event EventHandler CanExecuteChanged;

        public AsyncCommand(Func<T, Task> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        /// <summary>
        /// The wrapping lambda is never null, so the chained constructor's null check cannot catch
        /// a null execute; the explicit check below does. The command parameter is ignored.
        /// </summary>
        public AsyncCommand(Func<Task> execute)
            : this(o => execute())
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
        }
        
        public AsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute)
            : this(execute)
        {
            _canExecute = canExecute ?? throw new ArgumentNullException(nameof(canExecute));
        }

        public AsyncCommand(Func<Task> execute, Func<bool> canExecute)
            : this(o => execute(), o => canExecute())
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
            if (canExecute == null)
                throw new ArgumentNullException(nameof(canExecute));
        }

        public bool CanExecute(object parameter)
        {
            // The parameter is cast to T only when a predicate exists, so a parameter of another
            // type throws InvalidCastException in that case.
            return !_executionInProgress && (_canExecute == null || _canExecute((T)parameter));
        }

        public async void Execute(object parameter)
        {
            try
            {
                await ExecuteAsync(parameter);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void ExecuteIfCan(object parameter)
        {
            if (CanExecute(parameter))
                Execute(parameter);
        }

        private async Task ExecuteAsync(object parameter)
        {
            _executionInProgress = true;
            ChangeCanExecute();

            try
            {
                await _execute((T)parameter);
            }
            finally
            {
                // Runs even when the delegate throws, so the command never stays stuck in the busy
                // state.
                _executionInProgress = false;
                ChangeCanExecute();
            }
        }

        public async Task ExecuteAsyncIfCan(object parameter)
        {
            if (CanExecute(parameter))
                await ExecuteAsync(parameter);
        }

        public void ChangeCanExecute()
        {
            // Off the main thread the event is posted to it, so handlers always run on the main
            // thread.
            if (Device.IsInvokeRequired)
                Device.BeginInvokeOnMainThread(() =>
                    CanExecuteChanged?.Invoke(this, EventArgs.Empty));
            else
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
