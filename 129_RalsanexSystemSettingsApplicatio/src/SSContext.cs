/*
 * Serves as the application's work context while also implementing IContext by forwarding every
 * member to a chain built once per instance: a framework context wrapped in module, instrument and
 * UI contexts. The members are explicit interface implementations, so they are reachable only
 * through an IContext reference.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Cfw;
using Ralsanex.Cfw.Core;
using Ralsanex.Cfw.Optical;
using Ralsanex.Cfw.UI;
using Ralsanex;

namespace Ralsanex.SystemSettingsApplication
{
    public class SSContext : WorkContext<ServicesFactory>, IContext
    {
        IContext context = UIContext.Create(InstrumentContext.Create(ModuleContext.Create(FrameworkContext.Create())));

        ContextType IContext.Get<ContextType>()
        {
            return context.Get<ContextType>();
        }

        IContext IContext.Get(System.Type type)
        {
            return context.Get(type);
        }

        IContext IContext.Find(Predicate<IContext> pPredicate)
        {
            return context.Find(pPredicate);
        }

        bool IContext.HasAncestor(IContext context)
        {
            // this.context is required because the parameter shadows the field; without it the
            // call would ask the argument about itself.
            return this.context.HasAncestor(context);
        }
        
        IContext IContext.Top
        {
            get
            {
                return context.Top;
            }
        }

        IContext IContext.ParentContext
        {
            get
            {
                // Returns the wrapped chain itself, so this object presents that chain as its
                // parent.
                return context;
            }
         }

        ContextLocal IContext.LocalContext
        {
            get
            {
                return context.LocalContext;
            }
        }

        IFramework IContext.Framework
        {
            get
            {
                return context.Framework;
            }
        }
    }
}
