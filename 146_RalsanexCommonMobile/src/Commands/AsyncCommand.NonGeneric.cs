/*
 * Exposes the generic async command with an object parameter under a non-generic name. Each
 * constructor hands its delegates straight to the base, whether or not they take the parameter.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Commands
{
    public class AsyncCommand : AsyncCommand<object>
    {
        public AsyncCommand(Func<object, Task> execute)
            : base(execute)
        {
        }

        public AsyncCommand(Func<Task> execute)
            : base(execute)
        {
        }

        public AsyncCommand(Func<object, Task> execute, Func<object, bool> canExecute)
            : base(execute, canExecute)
        {
        }

        public AsyncCommand(Func<Task> execute, Func<bool> canExecute)
            : base(execute, canExecute)
        {
        }
    }
}
