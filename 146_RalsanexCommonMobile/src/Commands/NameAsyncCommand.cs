/*
 * Pairs a display name with an async command, and both are set only at construction.
 */
namespace Ralsanex.Common.Mobile.Commands
{
    public class NameAsyncCommand
    {
        public string Name { get; }
        public IAsyncCommand Command { get; }

        public NameAsyncCommand(string name, IAsyncCommand command)
        {
            Name = name;
            Command = command;
        }
    }
}
