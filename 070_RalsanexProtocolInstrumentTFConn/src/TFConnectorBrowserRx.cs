/*
 * Gives read access to the receive-side test applications held in a connector container, on top of
 * the setup data kept by the base browser. Every property reads through the container passed in at
 * construction, so a null container makes each property return null instead of throwing. The
 * Electrical property chooses between the main and auxiliary receivers by the Rx application type
 * fixed at construction. UpdateTestAppPosition pushes a new position into the optical and
 * electrical applications only.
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
    public class TFConnectorBrowserRx : TFConnectorSetupBrowser, ITFConnectorBrowserRx
    {
        private readonly ITAConnectorContainer m_taContainer;
        /// <summary>
        /// Fixed per instance: Main makes Electrical return ElectricalConnectorRx, and any other
        /// value makes it return ElectricalConnectorAuxiliaryRx.
        /// </summary>
        private readonly RxApplicationType m_rxApplicationType;

        internal TFConnectorBrowserRx(TFOutputId tfOutputId, IDbObjectID setupID, DbConnectorSetupCtrl nonProxiedSetup, IDbConnectorSetupCtrl setup, ITAConnectorContainer taContainer, RxApplicationType rxApplicationType)
            : base(tfOutputId, setupID, nonProxiedSetup, setup)
        {
            m_taContainer = taContainer;
            m_rxApplicationType = rxApplicationType;
        }

        ITAOpticalConnectorRx ITFConnectorBrowserRx.Optical => m_taContainer?.OpticalConnectorRx;
        ITAElectricalConnectorRx ITFConnectorBrowserRx.Electrical => m_rxApplicationType == RxApplicationType.Main ? m_taContainer?.ElectricalConnectorRx : m_taContainer?.ElectricalConnectorAuxiliaryRx;
        ITACfp ITFConnectorBrowserRx.Cfp => m_taContainer?.Cfp;
        ITAMdioControl ITFConnectorBrowserRx.Mdio => m_taContainer?.Mdio;
        /// <summary>
        /// Each read builds a new list from the container's lanes, so edits to the returned list
        /// don't reach the container.
        /// </summary>
        IList<ITAOpticLaneRx> ITFConnectorBrowserRx.OpticLanes => m_taContainer?.OpticLanesRx.Cast<ITAOpticLaneRx>().ToList();
        ITAOpticLaneControllerRx ITFConnectorBrowserRx.OpticLaneController => m_taContainer?.OpticLaneControllerRx;
        IList<ITAAuiLaneRx> ITFConnectorBrowserRx.AuiLanes => m_taContainer?.AuiLanesRx.Cast<ITAAuiLaneRx>().ToList();
        ITAAuiLaneControllerRx ITFConnectorBrowserRx.AuiLaneController => m_taContainer?.AuiLaneControllerRx;

        public override void UpdateTestAppPosition(PositionContainer positionContainer)
        {
            var testApps = new List<ITestApplication>();
            testApps.Add((ITestApplication)((ITFConnectorBrowserRx)this).Optical);
            testApps.Add((ITestApplication)((ITFConnectorBrowserRx)this).Electrical);
            // Both entries are always added, so a missing optical or electrical application
            // arrives here as a null entry and is skipped.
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
