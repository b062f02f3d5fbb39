/*
 * Makes one object act as both the framework work context and the CFW IContext. It builds a chain
 * of UI, instrument, module and framework contexts, and every IContext member forwards to that
 * chain.
 */
using System;

using Ralsanex.Cfw;
using Ralsanex.Cfw.Core;
using Ralsanex.Cfw.UI;
using Ralsanex.Cfw.Optical;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.MiniToolbox
{
    /// <summary>
    /// Work context of the ToolBox application, also acting as CFW context.
    /// </summary>
    public class ToolBoxContext : WorkContext<ServicesFactory>, IContext
    {
        /// <summary>
        /// Innermost is the framework context, wrapped in turn by module, instrument and UI
        /// contexts; the outer UI context is what every IContext member forwards to.
        /// </summary>
        private IContext context = UIContext.Create(
            InstrumentContext.Create(
                ModuleContext.Create(
                    FrameworkContext.Create())));

        public ToolBoxContext()
        {
        }

        ContextType IContext.Get<ContextType>()
        {
            return context.Get<ContextType>();
        }

        IContext IContext.Get(Type type)
        {
            return context.Get(type);
        }

        IContext IContext.Find(Predicate<IContext> pPredicate)
        {
            return context.Find(pPredicate);
        }

        bool IContext.HasAncestor(IContext context)
        {
            return this.context.HasAncestor(context);
        }

        IContext IContext.Top
        {
            get { return context.Top; }
        }

        IContext IContext.ParentContext
        {
            // The wrapped chain is reported as this context's parent, so the ToolBoxContext sits
            // as a child above it.
            get { return context; }
        }

        ContextLocal IContext.LocalContext
        {
            get { return context.LocalContext; }
        }

        IFramework IContext.Framework
        {
            get { return context.Framework; }
        }
    }
}
