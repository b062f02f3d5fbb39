/*
 * Gives a SONET/SDH test setup a browser for each direction. The abstract base keeps a proxied and
 * a non-proxied setup control and exposes both. The receive and transmit subclasses each build
 * RsMs, Ho and Lo browsers over one shared container and expose them only through explicit
 * interface properties. The three Update…Position methods push a new position to every helper the
 * matching browser exposes, and the transmit lists also include the OhGroup helpers. Helpers that
 * are null are skipped.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public abstract class TFSonetSdhBrowser : TFSetupIDBrowser, ITFSonetSdhBrowser
    {
        /// <summary>
        /// Setup handed out through ITFSonetSdhBrowser.Setup, which the comment there calls
        /// proxied, as opposed to m_nonProxiedSetup.
        /// </summary>
        private readonly IDbSonetSdhSetupCtrl m_setup;
        private readonly DbSonetSdhSetupCtrl m_nonProxiedSetup;

        public abstract void UpdateRsMsTestAppPosition(PositionContainer positionContainer);
        public abstract void UpdateHoTestAppPosition(PositionContainer positionContainer);
        public abstract void UpdateLoTestAppPosition(PositionContainer positionContainer);

        /// <summary>
        /// Stores both setup references as given, with no null checks; the base class receives only
        /// the output id and the setup id.
        /// </summary>
        protected TFSonetSdhBrowser(TFOutputId tfOutputId, IDbObjectID setupID, DbSonetSdhSetupCtrl nonProxiedSetup, IDbSonetSdhSetupCtrl setup)
            : base(tfOutputId, setupID)
        {
            m_setup = setup;
            m_nonProxiedSetup = nonProxiedSetup;
        }

        /// <summary>
        /// Proxied setup
        /// </summary>
        IDbSonetSdhSetupCtrl ITFSonetSdhBrowser.Setup
        {
            // Explicit implementation, so this setup is reachable only through an
            // ITFSonetSdhBrowser reference, while NonProxiedSetup is public on the class itself.
            get { return m_setup; }
        }

        public DbSonetSdhSetupCtrl NonProxiedSetup
        {
            get { return m_nonProxiedSetup; }
        }
    }

    public class TFSonetSdhBrowserRx : TFSonetSdhBrowser, ITFSonetSdhBrowserRx
    {
        private readonly ITARsMsBrowserRx m_rsMsBrowser;
        private readonly ITAHoBrowserRx m_hoBrowser;
        private readonly ITALoBrowserRx m_loBrowser;

        internal TFSonetSdhBrowserRx(TFOutputId tfOutputId, IDbObjectID setupID, DbSonetSdhSetupCtrl nonProxiedSetup, IDbSonetSdhSetupCtrl setup, ITASonetSdhContainer taContainer)
            : base(tfOutputId, setupID, nonProxiedSetup, setup)
        {
            // All three browsers are built over the same taContainer instance.
            m_rsMsBrowser = new TARsMsBrowserRx(taContainer);
            m_hoBrowser = new TAHoBrowserRx(taContainer);
            m_loBrowser = new TALoBrowserRx(taContainer);
        }

        ITARsMsBrowserRx ITFSonetSdhBrowserRx.RsMs
        {
            get { return m_rsMsBrowser; }
        }

        ITAHoBrowserRx ITFSonetSdhBrowserRx.Ho
        {
            get { return m_hoBrowser; }
        }

        ITALoBrowserRx ITFSonetSdhBrowserRx.Lo
        {
            get { return m_loBrowser; }
        }

        public override void UpdateRsMsTestAppPosition(PositionContainer positionContainer)
        {
            // Each helper is cast when the list is built; a null reference casts to null and is
            // skipped by the check below, so an absent Ms or Rs helper does not stop the other
            // from being updated.
            foreach(ITestApplication helper in new List<ITestApplication>{
                (ITestApplication)m_rsMsBrowser.Ms,
                (ITestApplication)m_rsMsBrowser.Rs
            })
            {
                if (helper != null)
                    helper.UpdatePosition(positionContainer);
            }
        }

        public override void UpdateHoTestAppPosition(PositionContainer positionContainer)
        {
            foreach (ITestApplication helper in new List<ITestApplication>{
                (ITestApplication)m_hoBrowser.Fg,
                (ITestApplication)m_hoBrowser.Tcm
            })
            {
                if (helper != null)
                    helper.UpdatePosition(positionContainer);
            }
        }

        public override void UpdateLoTestAppPosition(PositionContainer positionContainer)
        {
            // Lo has three helpers here, Fg, FgTu3 and Tcm, updated in that order, and each
            // non-null one gets the same positionContainer.
            foreach (ITestApplication helper in new List<ITestApplication>{
                (ITestApplication)m_loBrowser.Fg,
                (ITestApplication)m_loBrowser.FgTu3,
                (ITestApplication)m_loBrowser.Tcm
            })
            {
                if (helper != null)
                    helper.UpdatePosition(positionContainer);
            }
        }
    }

    public class TFSonetSdhBrowserTx : TFSonetSdhBrowser, ITFSonetSdhBrowserTx
    {
        private readonly ITARsMsBrowserTx m_rsMsBrowser;
        private readonly ITAHoBrowserTx m_hoBrowser;
        private readonly ITALoBrowserTx m_loBrowser;

        internal TFSonetSdhBrowserTx(TFOutputId tfOutputId, IDbObjectID setupID, DbSonetSdhSetupCtrl nonProxiedSetup, IDbSonetSdhSetupCtrl setup, ITASonetSdhContainer taContainer)
            : base(tfOutputId, setupID, nonProxiedSetup, setup)
        {

            // Builds the transmit variants of the three browsers, again all over the one
            // taContainer.
            m_rsMsBrowser = new TARsMsBrowserTx(taContainer);
            m_hoBrowser = new TAHoBrowserTx(taContainer);
            m_loBrowser = new TALoBrowserTx(taContainer);
        }

        ITARsMsBrowserTx ITFSonetSdhBrowserTx.RsMs
        {
            get { return m_rsMsBrowser; }
        }

        ITAHoBrowserTx ITFSonetSdhBrowserTx.Ho
        {
            get { return m_hoBrowser; }
        }

        ITALoBrowserTx ITFSonetSdhBrowserTx.Lo
        {
            get { return m_loBrowser; }
        }

        public override void UpdateRsMsTestAppPosition(PositionContainer positionContainer)
        {
            foreach (ITestApplication helper in new List<ITestApplication>{
                (ITestApplication)m_rsMsBrowser.Ms,
                (ITestApplication)m_rsMsBrowser.Rs
            })
            {
                if (helper != null)
                    helper.UpdatePosition(positionContainer);
            }
        }

         public override void UpdateHoTestAppPosition(PositionContainer positionContainer)
        {
            // Unlike the receive side, the Ho list also includes OhGroup, so an Ho position change
            // reaches the overhead group helper as well.
            foreach (ITestApplication helper in new List<ITestApplication>{
                (ITestApplication)m_hoBrowser.Fg,
                (ITestApplication)m_hoBrowser.OhGroup,
                (ITestApplication)m_hoBrowser.Tcm
            })
            {
                if (helper != null)
                    helper.UpdatePosition(positionContainer);
            }
        }

         public override void UpdateLoTestAppPosition(PositionContainer positionContainer)
         {
             // Five helpers here: besides Fg, FgTu3 and Tcm, the transmit Lo browser adds OhGroup
             // and Tu3OhGroup, and nulls are skipped one by one, so any subset may be present.
             foreach (ITestApplication helper in new List<ITestApplication>{
                (ITestApplication)m_loBrowser.Fg,
                (ITestApplication)m_loBrowser.FgTu3,
                (ITestApplication)m_loBrowser.OhGroup,
                (ITestApplication)m_loBrowser.Tcm,
                (ITestApplication)m_loBrowser.Tu3OhGroup
            })
             {
                 if (helper != null)
                     helper.UpdatePosition(positionContainer);
             }
         }
    }
}
