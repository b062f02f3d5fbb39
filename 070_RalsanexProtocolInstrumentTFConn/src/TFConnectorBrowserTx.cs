/*
 * Gives read access to the transmit-side test applications held in a connector container, on top
 * of the setup data kept by the base browser. Each property reads through the container given at
 * construction, so a null container makes it return null rather than throw. Unlike the Rx browser,
 * this one has a single electrical transmitter. UpdateTestAppPosition forwards a new position only
 * to the optical and electrical applications and skips any that are absent.
 */
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class TFConnectorBrowserTx : TFConnectorSetupBrowser, ITFConnectorBrowserTx
    {
        private readonly ITAConnectorContainer m_taContainer;

        internal TFConnectorBrowserTx(TFOutputId tfOutputId, IDbObjectID setupID, DbConnectorSetupCtrl nonProxiedSetup, IDbConnectorSetupCtrl setup, ITAConnectorContainer taContainer)
            : base(tfOutputId, setupID, nonProxiedSetup, setup)
        {
            m_taContainer = taContainer;
        }

        ITAOpticalConnectorTx ITFConnectorBrowserTx.Optical => m_taContainer?.OpticalConnectorTx;
        ITAElectricalConnectorTx ITFConnectorBrowserTx.Electrical => m_taContainer?.ElectricalConnectorTx;
        ITACfp ITFConnectorBrowserTx.Cfp => m_taContainer?.Cfp;
        ITAMdioControl ITFConnectorBrowserTx.Mdio => m_taContainer?.Mdio;
        /// <summary>
        /// Each read returns a freshly built list, so edits to it don't change the container's
        /// lanes.
        /// </summary>
        IList<ITAOpticLaneTx> ITFConnectorBrowserTx.OpticLanes => m_taContainer?.OpticLanesTx.Cast<ITAOpticLaneTx>().ToList();
        ITAOpticLaneControllerTx ITFConnectorBrowserTx.OpticLaneController => m_taContainer?.OpticLaneControllerTx;
        IList<ITAAuiLaneTx> ITFConnectorBrowserTx.AuiLanes => m_taContainer?.AuiLanesTx.Cast<ITAAuiLaneTx>().ToList();
        ITAAuiLaneControllerTx ITFConnectorBrowserTx.AuiLaneController => m_taContainer?.AuiLaneControllerTx;

        public override void UpdateTestAppPosition(PositionContainer positionContainer)
        {
            var testApps = new List<ITestApplication>();
            // A cast to ITestApplication passes null through, and the loop's null check then skips
            // that entry.
            testApps.Add((ITestApplication)((ITFConnectorBrowserTx)this).Optical);
            testApps.Add((ITestApplication)((ITFConnectorBrowserTx)this).Electrical);
            foreach(ITestApplication taToSetPosition in testApps)
            {
                if(taToSetPosition != null)
                {
                    taToSetPosition.UpdatePosition(positionContainer);
                }
            }
        }
    }
}
