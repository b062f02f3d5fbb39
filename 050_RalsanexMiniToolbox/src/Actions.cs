/*
 * Defines the commands the toolbox runs from its user interface. Each action keeps the work
 * context it was built with. When Execute runs, it looks up the MainView for that context and
 * raises the matching request, passing itself as the sender. PowerMeterAction also carries a
 * settable address that is forwarded with its request. Constructors are internal, so only code in
 * this assembly creates these actions.
 */
namespace Ralsanex.MiniToolbox
{
	using Ralsanex.Cfw;
	
	using Ralsanex.MiniToolbox.Views;
	using Ralsanex.Kernos.Framework.Core;
    using System;

    /// <summary>
    /// PowerMeter action which extends the component framework action.
    /// </summary>
    public class PowerMeterAction : Ralsanex.Kernos.Framework.Core.Action
    {
        /// <summary>
        /// Execute uses this context to find the MainView and, cast to IContext, as the request's
        /// context argument, so the object passed in must implement both.
        /// </summary>
        private IWorkContext workContext;
        /// <summary>
        /// Read only when Execute runs, so a value set through Address after construction is the
        /// one forwarded with the request.
        /// </summary>
        private object address;

        internal PowerMeterAction(IWorkContext workContext, object address)
        {
            this.workContext = workContext;
            this.address = address;
        }

        /// <summary>
        /// Settable after construction, so one action instance can be pointed at a different
        /// address before it is executed again.
        /// </summary>
        public object Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        public override void Execute()
        {
            // Execute only forwards the request; what happens next depends on the MainView request
            // this call raises.
            MainView.Get(workContext).FirePowerMeterRequested((IContext)workContext, address, this);
        }
    }

    public class FiberScopeAction : Ralsanex.Kernos.Framework.Core.Action
    {
        private IWorkContext workContext;

        internal FiberScopeAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }
        public override void Execute()
        {
            MainView.Get(workContext).FireFiberScopeRequested((IContext)workContext, this);
        }
    }

    public class FileManagerAction : Ralsanex.Kernos.Framework.Core.Action
    {
        private IWorkContext workContext;

        internal FileManagerAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }
        public override void Execute()
        {
            MainView.Get(workContext).FireFileManagerRequested((IContext)workContext, this);
        }
    }

    public class SetupAction : Ralsanex.Kernos.Framework.Core.Action
    {
        private IWorkContext workContext;

        internal SetupAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        public override void Execute()
        {
            MainView.Get(workContext).FireSetupRequested((IContext)workContext, this);
        }
    }

    public class SystemSettingsAction : Ralsanex.Kernos.Framework.Core.Action
    {
        private IWorkContext workContext;

        internal SystemSettingsAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }
        public override void Execute()
        {
            MainView.Get(workContext).FireSystemSettingsRequested((IContext)workContext, this);
        }
    }
  
    public class SystemInfoAction : Ralsanex.Kernos.Framework.Core.Action
    {
        private IWorkContext workContext;

        internal SystemInfoAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }
        public override void Execute()
        {
            MainView.Get(workContext).FireSystemInfoRequested((IContext)workContext, this);
        }
    }

    public class KeyboardAction : Ralsanex.Kernos.Framework.Core.Action
    {
        private IWorkContext workContext;
        internal KeyboardAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        public override void Execute()
        {
            // Unlike the other actions, only the action itself is passed, so the context serves
            // just to locate the MainView.
            MainView.Get(workContext).FireKeyboardRequested(this);
        }
    }
}
