using System;
using Ralsanex.Cfw;

namespace Ralsanex.Cfw.Optical
{
    /// <summary>
    /// The context of a module, between the framework context and the instrument context.
    /// </summary>
    [Serializable]
    public class ModuleContext : BaseContext
    {
        private ModuleContext(IContext parentContext)
            : base(parentContext)
        {
        }

        public static ModuleContext Create(IContext parentContext)
        {
            if (parentContext == null)
            {
                throw new ArgumentNullException("parentContext");
            }

            return new ModuleContext(parentContext);
        }
    }
}
