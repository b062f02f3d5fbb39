/*
 * Specializes the runnable component descriptor for commands, always binding CommandContext as the
 * context type, and adds lookups that find commands among a module's children by id or predicate
 * through the base class's generic search. BaseCommand is the runtime side: its Run override hands
 * the context and listener straight to the subclass's ExecuteCommand.
 */
using System;

using Ralsanex.Cfw.Optical;
using Ralsanex.Kernos.Data;
using Ralsanex.Kernos.Reflection;

namespace Ralsanex.Cfw.Optical
{
    [Serializable]
    public class CfwCommand : CfwRunnableComponent
    {
        public CfwCommand(string id) :
            base(id, CfwRun.Synch, CfwLock.NoLock, typeof(CommandContext))
        { }

        public CfwCommand(string id, CfwRun runMethod) :
            base(id, runMethod, CfwLock.NoLock, typeof(CommandContext))
        { }

        public CfwCommand(string id, CfwRun runMethod, CfwLock parentLock) :
            base(id, runMethod, parentLock, typeof(CommandContext))
        { }

        public static CfwCommand Get(ICommand command)
        {
            if (command == null)
                throw new ArgumentNullException("command");

            // The as-cast yields null when the command is not also an IComponent, and that null is
            // what the inherited lookup receives.
            return Get<CfwCommand>(command as IComponent);
        }

        public static ICommand Get(IModule module, string childId)
        {
            if (module == null)
                throw new ArgumentNullException("module");

            if (childId == null)
                throw new ArgumentNullException("id");

            return CfwRunnableComponent.Get<ICommand>(module, childId);
        }

        public static ICommand Get(IModule module, Predicate<ICommand> predicate)
        {
            if (module == null)
                throw new ArgumentNullException("module");

            if (predicate == null)
                throw new ArgumentNullException("predicate");

            return CfwRunnableComponent.Get<ICommand>(module, predicate);
        }
    }


    public abstract class BaseCommand : BaseRunnableComponent, ICommand
    {
        protected abstract void ExecuteCommand(IContext context, IRunnableListener listener);

        /// <summary>
        /// Takes the framework from the module, so a null module throws NullReferenceException
        /// before the base constructor runs.
        /// </summary>
        protected BaseCommand(IModule module) :
            base(module.Framework, module)
        { }

        protected override void Run(IContext context, IRunnableListener listener)
        {
            this.ExecuteCommand(context, listener);
        }
    }
}
