/*
 * Links each interface node to the SONET/SDH rate node of the same name on a test canvas, and
 * later removes those same links. Both node ids come from the two factories given to the
 * constructor. Each id is looked up by a pair of like-named enum members, such as
 * InterfaceType.Stm16 with RateType.Stm16. PrepareTestCanvas adds fourteen parent-child links,
 * CleanTestCanvas removes the same fourteen pairs, and the enable step does nothing. The two
 * factories are the only state; they are set once and read by both methods.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnector;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdh;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFHelperConnectorSonet
{
    public class CtrlInterfaceSonetSdhInterconnect : ICtrlTestFeatureInterconnect
    {
        /// <summary>
        /// Supplies the parent side of each link: the node id for an InterfaceType member.
        /// </summary>
        private readonly IInterfaceFactory m_interfaceFactory;
        /// <summary>
        /// Supplies the child side of each link: the rate node id for a RateType member.
        /// </summary>
        private readonly ISonetSdhFactory m_sonetSdhFactory;

        public CtrlInterfaceSonetSdhInterconnect(IInterfaceFactory interfaceFactory, ISonetSdhFactory sonetSdhFactory)
        {
            // Both factories are required; a null argument is handed to Guard.Throw as an
            // ArgumentException carrying the parameter name, and these checks run before either
            // field is assigned.
            if(interfaceFactory == null)
                Guard.Throw(new ArgumentException("interfaceFactory"));
            if(sonetSdhFactory == null)
                Guard.Throw(new ArgumentException("sonetSdhFactory"));

            m_interfaceFactory = interfaceFactory;
            m_sonetSdhFactory = sonetSdhFactory;
        }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through an ICtrlTestFeatureInterconnect
        /// reference.
        /// </summary>
        void ICtrlTestFeatureInterconnect.PrepareTestCanvas(ITestCanvas testCanvas)
        {
            // The interface node is the parent and the rate node the child, and the last argument
            // is 1 on every one of these fourteen calls. A rate added here needs a matching
            // removal in CleanTestCanvas, or its link stays on the canvas after cleanup.
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Oc768), m_sonetSdhFactory.RateNodeId(RateType.Oc768), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Oc3), m_sonetSdhFactory.RateNodeId(RateType.Oc3), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Oc12), m_sonetSdhFactory.RateNodeId(RateType.Oc12), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Oc48), m_sonetSdhFactory.RateNodeId(RateType.Oc48), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Oc192), m_sonetSdhFactory.RateNodeId(RateType.Oc192), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm256), m_sonetSdhFactory.RateNodeId(RateType.Stm256), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm1), m_sonetSdhFactory.RateNodeId(RateType.Stm1), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm4), m_sonetSdhFactory.RateNodeId(RateType.Stm4), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm16), m_sonetSdhFactory.RateNodeId(RateType.Stm16), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm64), m_sonetSdhFactory.RateNodeId(RateType.Stm64), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Sts1e), m_sonetSdhFactory.RateNodeId(RateType.Sts1e), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Sts3e), m_sonetSdhFactory.RateNodeId(RateType.Sts3e), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm0e), m_sonetSdhFactory.RateNodeId(RateType.Stm0e), 1);
            testCanvas.AddParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm1e), m_sonetSdhFactory.RateNodeId(RateType.Stm1e), 1);
        }

        /// <summary>
        /// Has no body, so calling it changes nothing on the canvas.
        /// </summary>
        void ICtrlTestFeatureInterconnect.EnableTestCanvasElements(ITestCanvas testCanvas)
        {
        }

        /// <summary>
        /// Undoes PrepareTestCanvas pair for pair, in the same order and for the same fourteen
        /// rates; removal takes only the two node ids, not the third value given when adding.
        /// </summary>
        void ICtrlTestFeatureInterconnect.CleanTestCanvas(ITestCanvas testCanvas)
        {
            // Ids are looked up again from the factories rather than stored, so these removals
            // match the added links only while the factories return the same id for a given enum
            // member.
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Oc768), m_sonetSdhFactory.RateNodeId(RateType.Oc768));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Oc3), m_sonetSdhFactory.RateNodeId(RateType.Oc3));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Oc12), m_sonetSdhFactory.RateNodeId(RateType.Oc12));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Oc48), m_sonetSdhFactory.RateNodeId(RateType.Oc48));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Oc192), m_sonetSdhFactory.RateNodeId(RateType.Oc192));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm256), m_sonetSdhFactory.RateNodeId(RateType.Stm256));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm1), m_sonetSdhFactory.RateNodeId(RateType.Stm1));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm4), m_sonetSdhFactory.RateNodeId(RateType.Stm4));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm16), m_sonetSdhFactory.RateNodeId(RateType.Stm16));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm64), m_sonetSdhFactory.RateNodeId(RateType.Stm64));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Sts1e), m_sonetSdhFactory.RateNodeId(RateType.Sts1e));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Sts3e), m_sonetSdhFactory.RateNodeId(RateType.Sts3e));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm0e), m_sonetSdhFactory.RateNodeId(RateType.Stm0e));
            testCanvas.RemoveParentChildConnection(m_interfaceFactory.NodeId(InterfaceType.Stm1e), m_sonetSdhFactory.RateNodeId(RateType.Stm1e));
        }
    }
}
