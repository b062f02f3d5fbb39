using System;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// A command shown to the user under a text; executing it runs its action with the given
    /// parameter.
    /// </summary>
    public class VisibleCommand
    {
        private readonly Action<object> _action;
        public VisibleCommand(Action<object> action)
        {
            _action = action;
        }
        public string Text { get; set; }
        public void Execute(object parameter)
        {
            _action(parameter);
        }
    }
}
