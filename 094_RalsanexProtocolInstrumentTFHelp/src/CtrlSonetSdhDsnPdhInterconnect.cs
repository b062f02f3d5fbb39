/*
 * Wires SONET/SDH path nodes to the DSn/PDH mapping nodes they can carry on a test canvas, using
 * the two factories to turn each high-order or low-order path type and each DSn/PDH mapping into a
 * node identifier. PrepareTestCanvas adds a fixed set of thirteen parent-child connections,
 * EnableTestCanvasElements then switches three of those connections on or off from the capability
 * flags, and CleanTestCanvas removes the same thirteen pairs. The three methods share no state
 * beyond the injected factories and capabilities, so the pair lists in the prepare and clean
 * methods must be kept identical by hand or connections will be left behind.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsn;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdh;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFHelperSonetSdhDsnPdh {

    public class CtrlSonetSdhDsnPdhInterconnect : ICtrlTestFeatureInterconnect {
        private readonly ISonetSdhFactory m_sonetSdhFactory;
        private readonly IDsnPdhFactory m_dsnPdhFactory;
        /// <summary>
        /// Read on every call to EnableTestCanvasElements, so the flag values are taken at that
        /// moment rather than stored at construction.
        /// </summary>
        private readonly ISonetSdhDsnPdhInterconnectCapabilities m_capabilities;

        public CtrlSonetSdhDsnPdhInterconnect(ISonetSdhFactory sonetSdhFactory, IDsnPdhFactory dsnPdhFactory, 
                                              ISonetSdhDsnPdhInterconnectCapabilities capabilities) {
            // Each dependency is checked before any field is assigned, and each null argument is
            // reported through Guard.Throw with an ArgumentException carrying the parameter name.
            if (sonetSdhFactory == null) {
                Guard.Throw(new System.ArgumentException("sonetSdhFactory"));
            }
            if (dsnPdhFactory == null) {
                Guard.Throw(new System.ArgumentException("dsnPdhFactory"));
            }
            if (capabilities == null) {
                Guard.Throw(new System.ArgumentException("capabilities"));
            }
            m_sonetSdhFactory = sonetSdhFactory;
            m_dsnPdhFactory = dsnPdhFactory;
            m_capabilities = capabilities;
        }

        /// <summary>
        /// Explicit implementation, so these methods are reachable only through an
        /// ICtrlTestFeatureInterconnect reference. Parents are high-order paths from HopNodeId or
        /// low-order paths from LopNodeId, children are DSn/PDH mapping nodes, and every connection
        /// passes the same third argument of 1.
        /// </summary>
        void ICtrlTestFeatureInterconnect.PrepareTestCanvas(ITestCanvas testCanvas) {

            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts1), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds3), 1);
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts1), m_dsnPdhFactory.NodeId(DsnPdhMapping.E3), 1);

            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au3), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds3), 1);
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au3), m_dsnPdhFactory.NodeId(DsnPdhMapping.E3), 1);

            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts3c), m_dsnPdhFactory.NodeId(DsnPdhMapping.E4), 1);
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au4), m_dsnPdhFactory.NodeId(DsnPdhMapping.E4), 1);

            // Low-order pairs: Tu12 and Tu3 each get two children (Ds1 and E1, Ds3 and E3), while
            // Vt15, Tu11 and Vt2 get one each.
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Vt15), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1), 1);
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu11), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1), 1);
            
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Vt2), m_dsnPdhFactory.NodeId(DsnPdhMapping.E1), 1);
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu12), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1), 1);
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu12), m_dsnPdhFactory.NodeId(DsnPdhMapping.E1), 1);
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu3), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds3), 1);
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu3), m_dsnPdhFactory.NodeId(DsnPdhMapping.E3), 1);
        }

        void ICtrlTestFeatureInterconnect.EnableTestCanvasElements(ITestCanvas testCanvas) {
            // Only three of the prepared connections are toggled here; the other ten keep whatever
            // enable state the canvas gives them after PrepareTestCanvas. Each pair named here
            // must also be one that PrepareTestCanvas adds.
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Sts3c), m_dsnPdhFactory.NodeId(DsnPdhMapping.E4), m_capabilities.Sts3CToE4MappingEnabled);

            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Sts1), m_dsnPdhFactory.NodeId(DsnPdhMapping.E3), m_capabilities.Sts1ToE3MappingEnabled);

            testCanvas.SetConnectionEnable(m_sonetSdhFactory.LopNodeId(LoType.Tu12), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1), m_capabilities.Tu12ToDs1MappingEnabled);
        }

        void ICtrlTestFeatureInterconnect.CleanTestCanvas(ITestCanvas testCanvas) {

            // Removes exactly the thirteen pairs added in PrepareTestCanvas, in the same order;
            // the removal call takes no third argument.
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts1), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds3));
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts1), m_dsnPdhFactory.NodeId(DsnPdhMapping.E3));

            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au3), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds3));
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au3), m_dsnPdhFactory.NodeId(DsnPdhMapping.E3));

            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts3c), m_dsnPdhFactory.NodeId(DsnPdhMapping.E4));
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au4), m_dsnPdhFactory.NodeId(DsnPdhMapping.E4));

            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Vt15), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1));
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu11), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1));

            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Vt2), m_dsnPdhFactory.NodeId(DsnPdhMapping.E1));
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu12), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1));
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu12), m_dsnPdhFactory.NodeId(DsnPdhMapping.E1));
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu3), m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds3));
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu3), m_dsnPdhFactory.NodeId(DsnPdhMapping.E3));
        }
    }
}
