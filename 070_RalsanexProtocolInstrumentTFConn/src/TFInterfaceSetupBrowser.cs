/*
 * Provides the browser classes that expose an interface setup to callers. The base class keeps
 * both the proxied setup interface and the concrete non-proxied setup object given at
 * construction. The proxied setup is reachable only through ITFInterfaceSetupBrowser.Setup, and
 * the concrete one through the public NonProxiedSetup. The general, Tx and Rx subclasses add no
 * state and differ only in the browser interface they implement.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class TFInterfaceSetupBrowser : TFSetupIDBrowser, ITFInterfaceSetupBrowser
    {
        private readonly IDbInterfaceSetupCtrl m_setup;

        private readonly DbInterfaceSetupCtrl m_nonProxiedSetup;

        /// <summary>
        /// The constructor is protected, so only subclasses build it, and their internal
        /// constructors keep creation inside this assembly.
        /// </summary>
        protected TFInterfaceSetupBrowser(TFOutputId tfOutputId, IDbObjectID setupID, DbInterfaceSetupCtrl nonProxiedSetup, IDbInterfaceSetupCtrl setup)
            : base(tfOutputId, setupID)
        {
            m_setup = setup;
            m_nonProxiedSetup = nonProxiedSetup;
        }

        IDbInterfaceSetupCtrl ITFInterfaceSetupBrowser.Setup => m_setup;

        public DbInterfaceSetupCtrl NonProxiedSetup => m_nonProxiedSetup;
    }

    public class TFInterfaceBrowser : TFInterfaceSetupBrowser, ITFInterfaceBrowser
    {
        internal TFInterfaceBrowser(TFOutputId tfOutputId, IDbObjectID setupID, DbInterfaceSetupCtrl nonProxiedSetup, IDbInterfaceSetupCtrl setup)
            : base(tfOutputId, setupID, nonProxiedSetup, setup)
        {
        }
    }

    public class TFInterfaceBrowserTx : TFInterfaceSetupBrowser, ITFInterfaceBrowserTx
    {
        internal TFInterfaceBrowserTx(TFOutputId tfOutputId, IDbObjectID setupID, DbInterfaceSetupCtrl nonProxiedSetup, IDbInterfaceSetupCtrl setup)
            : base(tfOutputId, setupID, nonProxiedSetup, setup)
        {
        }
    }

    public class TFInterfaceBrowserRx : TFInterfaceSetupBrowser, ITFInterfaceBrowserRx
    {
        internal TFInterfaceBrowserRx(TFOutputId tfOutputId, IDbObjectID setupID, DbInterfaceSetupCtrl nonProxiedSetup, IDbInterfaceSetupCtrl setup)
            : base(tfOutputId, setupID, nonProxiedSetup, setup)
        {
        }
    }
}
