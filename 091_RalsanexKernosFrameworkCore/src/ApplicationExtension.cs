/*
 * Base class for extensions with defaults: no dependencies, always loadable, no load work, and an
 * unload that completes at once by raising UnloadComplete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Ralsanex.Kernos.Framework.Core
{
    public abstract class ApplicationExtension : IApplicationExtension
    {
        public abstract ApplicationExtensionID ID
        {
            get;
        }

        public virtual IList<ApplicationExtensionID> Dependencies
        {
            // A new empty list per call, so a caller that changes it affects no other caller.
            get { return new List<ApplicationExtensionID>(); }
        }

        public virtual bool CanLoad(IWorkContext workContext)
        {
            return true;
        }

        public virtual void Load(IWorkContext workContext)
        {
        }

        public virtual void BeginUnload(IWorkContext workContext)
        {
            // Raising UnloadComplete synchronously lets the manager remove the extension during
            // the BeginUnload call itself.
            OnUnloadComplete(EventArgs.Empty);
        }

        /// <summary>
        /// Synchronized makes the event's add and remove accessors lock on the instance.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler UnloadComplete;

        protected void OnUnloadComplete(EventArgs eventArgs)
        {
            if (UnloadComplete != null)
            {
                UnloadComplete(this, eventArgs);
            }
        }
    }
}
