/*
 * Links six PDH rate nodes of an interface factory (E4, E2, Ds3, Ds1, E1, E3) to their matching
 * DsnPdh mapping nodes on a test canvas. Both factories come in through the constructor and are
 * used here only to supply node ids for each rate. The three interface methods walk the same six
 * pairs: one adds the parent-child links, one sets their enabled state from a single flag, and one
 * removes them. The flag is written through a set-only property and is read only when the enable
 * step runs.
 */
#region Using Directives

using System;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnector;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsn;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;
using Guard = Ralsanex.Kernos.Framework.Core.Guard;

#endregion

namespace Ralsanex.Protocol.Instrument.TFHelperConnectorDsn
{
    public class CtrlConnectorDsnPdhInterconnect : ICtrlTestFeatureInterconnect
    {

        /// <summary>
        /// is interconnect that manages context between ctrl connector part <- interconnect -> dsnpdh <- is internconnect -> ctrl connctor part
        /// include management of dsnpdhs between the interfaces
        /// </summary>

        private readonly IInterfaceFactory m_interfaceFactory;
        private readonly IDsnPdhFactory m_dsnPdhFactory;
        /// <summary>
        /// Defaults to false, so unless the property is set, every connection is enabled. This one
        /// flag governs all six rates together; there is no per-rate control.
        /// </summary>
        private bool m_dsnPdhRateDisabled;
        #region Constructors

        public CtrlConnectorDsnPdhInterconnect(IInterfaceFactory interfaceFactory, IDsnPdhFactory dsnPdhFactory)
        {
            // Guard.Throw with a new ArgumentException rejects a missing factory at construction,
            // so the canvas methods can call NodeId without null checks.
            if (null == interfaceFactory) Guard.Throw(new ArgumentException("interfaceFactory"));
            if (null == dsnPdhFactory) Guard.Throw(new ArgumentException("dsnPdhFactory"));
            this.m_interfaceFactory = interfaceFactory;
            this.m_dsnPdhFactory = dsnPdhFactory;
        }
        #endregion

        #region ICtrlTestFeatureInterconect

        void ICtrlTestFeatureInterconnect.PrepareTestCanvas(ITestCanvas testCanvas)
        {
            // Each pair links the interface node as parent to the DsnPdh node of the same rate.
            // The six pairs here must stay the same as those in EnableTestCanvasElements and
            // CleanTestCanvas, or a link could be left without an enabled state or never removed.
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.E4), m_dsnPdhFactory.NodeId(DsnPdhMapping.E4), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.E2), m_dsnPdhFactory.NodeId(DsnPdhMapping.E2), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Ds3), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds3), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Ds1), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.E1), m_dsnPdhFactory.NodeId(DsnPdhMapping.E1), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.E3), m_dsnPdhFactory.NodeId(DsnPdhMapping.E3), 1);

        }

        void ICtrlTestFeatureInterconnect.EnableTestCanvasElements(ITestCanvas testCanvas)
        {
            // Inverts the disable flag, so setting DsnPdhRateDisable to true passes false for
            // every pair.
            testCanvas.SetConnectionEnable(m_interfaceFactory.NodeId(InterfaceType.E4), m_dsnPdhFactory.NodeId(DsnPdhMapping.E4), !m_dsnPdhRateDisabled);
            testCanvas.SetConnectionEnable(m_interfaceFactory.NodeId(InterfaceType.E2), m_dsnPdhFactory.NodeId(DsnPdhMapping.E2), !m_dsnPdhRateDisabled);
            testCanvas.SetConnectionEnable(m_interfaceFactory.NodeId(InterfaceType.Ds3), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds3), !m_dsnPdhRateDisabled);
            testCanvas.SetConnectionEnable(m_interfaceFactory.NodeId(InterfaceType.Ds1), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1), !m_dsnPdhRateDisabled);
            testCanvas.SetConnectionEnable(m_interfaceFactory.NodeId(InterfaceType.E1), m_dsnPdhFactory.NodeId(DsnPdhMapping.E1), !m_dsnPdhRateDisabled);
            testCanvas.SetConnectionEnable(m_interfaceFactory.NodeId(InterfaceType.E3), m_dsnPdhFactory.NodeId(DsnPdhMapping.E3), !m_dsnPdhRateDisabled);

        }

        void ICtrlTestFeatureInterconnect.CleanTestCanvas(ITestCanvas testCanvas)
        {
            // Removes each link by the same parent and child ids that were used when the links
            // were added.
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.E4), m_dsnPdhFactory.NodeId(DsnPdhMapping.E4));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.E2), m_dsnPdhFactory.NodeId(DsnPdhMapping.E2));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Ds3), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds3));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Ds1), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.E1), m_dsnPdhFactory.NodeId(DsnPdhMapping.E1));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.E3), m_dsnPdhFactory.NodeId(DsnPdhMapping.E3));
        }
        #endregion






        #region


        /// <summary>
        /// set property DsnPdhRateDisable (optional)
        /// </summary>
        public bool DsnPdhRateDisable
        {
            // The property is write-only, and setting it changes nothing on the canvas until
            // EnableTestCanvasElements next runs.
            set
            {
                m_dsnPdhRateDisabled = value;

            }
        }
        #endregion
    }
}
