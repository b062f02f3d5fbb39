/*
 * Abstract base for modules whose children are commands: the constructor runs CreateAllCommands
 * once, copies the filled list into allCommands, and GetInnerChildren returns that list to the
 * composite base. Subclasses also supply the Initialize, SelfTest and Close commands and the
 * per-context Lock, Unlock and IsLocked. As in the instrument base, the hook runs before the
 * subclass constructor body.
 */
using System.Collections.Generic;

namespace Ralsanex.Cfw.Optical
{
	public abstract class BaseModule : BaseCompositeComponent, IModule
	{
        protected IList<IComponent> allCommands;

		protected BaseModule(IFramework framework)
			: base(framework, null)
		{
            allCommands = new List<IComponent>();

            List<ICommand> commands = new List<ICommand>();
            CreateAllCommands(commands);

            foreach (ICommand current in commands)
                allCommands.Add(current);
		}

        protected abstract void CreateAllCommands(List<ICommand> commands);

        #region IModule Members

        public abstract ICommand Initialize { get;}

        public abstract ICommand SelfTest { get; }

        public abstract ICommand Close { get; }

        public abstract void Lock(IContext context);

        public abstract void Unlock(IContext context);

        public abstract bool IsLocked(IContext context);

        #endregion

        protected override IList<IComponent> GetInnerChildren()
        {
            return allCommands;
        }
	}
}
