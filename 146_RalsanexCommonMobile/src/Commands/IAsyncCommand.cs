using System.Threading.Tasks;
using System.Windows.Input;

namespace Ralsanex.Common.Mobile.Commands
{
    /// <summary>
    /// Extends the <see cref="ICommand"/> interface with methods that check whether the command can execute and covenience methods to perform the actions.
    /// </summary>
    public interface IAsyncCommand : ICommand
    {
        /// <summary>
        /// This method checks <see cref="ICommand.CanExecute"/> and executes <see cref="ICommand.Execute"/> if it returns true.
        /// </summary>
        void ExecuteIfCan(object parameter);

        /// <summary>
        /// This method checks <see cref="ICommand.CanExecute"/> and awaits <see cref="ICommand.Execute"/> if it returns true.
        /// </summary>
        /// <returns>A task that represents the execution of the command.</returns>
        Task ExecuteAsyncIfCan(object parameter = null);
    }
}
