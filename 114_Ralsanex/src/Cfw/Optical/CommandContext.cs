using System;

namespace Ralsanex.Cfw.Optical
{
    /// <summary>
    /// Context for a command. A command executes business rules.
    /// </summary>
    /// <remarks>
    /// A command context also contains modules information.
    /// </remarks>
    [Serializable]
    public class CommandContext : BaseContext
    {
        private CommandContext(IContext parentContext)
            : base(parentContext)
        { }

        /// <summary>
        /// Create a new command context based the parent context.
        /// </summary>
        public static CommandContext Create(IContext parentContext)
        {
            if (parentContext == null)
                throw new ArgumentNullException("parentContext");

            // The command always sits below a ModuleContext; one is inserted between the parent
            // and the command when the chain has none, so module information is available to the
            // command.
            if (parentContext.Get<ModuleContext>() == null)
                parentContext = ModuleContext.Create(parentContext);

            return new CommandContext(parentContext);
        }
    }
}
