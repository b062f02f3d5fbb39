/*
 * Static helpers that translate the framework's TransmissionDirection into the instrument's
 * EDirection and use it to read and edit a tree of test-manager nodes. The tree helpers find a
 * child by node id plus five position values, add and remove children, and cut or create
 * parent-child links. Each tree helper converts the direction first, so an unknown direction
 * throws ArgumentOutOfRangeException before any node is touched. CreateComNodeId builds a node id
 * inside an activated context and returns an interceptor proxy, and BuildTmContext derives a
 * per-instance context string.
 */
using System;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.Instrument;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public static class TestSetupUtility
    {
        /// <summary>
        /// The activation context is activated around creating both the raw ComNodeIdClass and its
        /// proxy. The interceptor is given the same factory, the context and the raw object.
        /// Callers get the proxy, not the raw object.
        /// </summary>
        public static ComNodeId CreateComNodeId(int tmNodeId, IWorkContext workContext)
        {
            IActivationContext activationContext = workContext.Services.GetService<IActivationContext>();
            IProxyFactory proxyFactory = workContext.Services.GetService<IProxyFactory>();

            activationContext.Activate();

            ComNodeId comNodeId = new ComNodeIdClass() { NodeId = tmNodeId };
            ComNodeId comNodeIdProxyWithTarget = (ComNodeId)proxyFactory.CreateComObjectInterceptors(typeof(ComNodeId), comNodeId, new ActivationContextInterceptor(proxyFactory, activationContext, comNodeId));

			activationContext.Deactivate();

            return comNodeIdProxyWithTarget;
        }

        /// <summary>
        /// Tx maps to upstream, Rx to downstream and Both to both. Any other value, such as an
        /// undefined cast integer, throws.
        /// </summary>
        public static EDirection ConvertToInstrumentDirection(TransmissionDirection transmissionDirection)
        {
            switch (transmissionDirection)
            {
                case TransmissionDirection.Tx:
                    return EDirection.eDIR_Upstream;
                case TransmissionDirection.Rx:
                    return EDirection.eDIR_Downstream;
                case TransmissionDirection.Both:
                    return EDirection.eDIR_Both;
                default:
                    throw new ArgumentOutOfRangeException("transmissionDirection");
            }
        }

        /// <summary>
        /// The children collection is indexed from 1 to Count inclusive. A child matches only if
        /// its node id is ValueEquals to the component's TestManagerNodeID and all five positions
        /// for this direction are equal. The method returns true at the first match, and false when
        /// nothing matches or there are no active children.
        /// </summary>
        public static bool IsSetAsChild(TransmissionDirection transmissionDirection, IComTmNode parentNode, TestManagerComponentInfo childPositionInfo)
        {
            EDirection instrumentDirection = ConvertToInstrumentDirection(transmissionDirection);
            for (int i = 1; i <= parentNode.GetActiveChildren(instrumentDirection).Count; i++)
            {
                IComTmNode child = parentNode.GetActiveChildren(instrumentDirection)[i];

                if (child.GetNodeId().ValueEquals((ComNodeId)childPositionInfo.TestManagerNodeID)
                    && child.GetFirstNodePosition(instrumentDirection) == childPositionInfo.First
                    && child.GetSecondNodePosition(instrumentDirection) == childPositionInfo.Second
                    && child.GetThirdNodePosition(instrumentDirection) == childPositionInfo.Third
                    && child.GetFourthNodePosition(instrumentDirection) == childPositionInfo.Fourth
                    && child.GetFifthNodePosition(instrumentDirection) == childPositionInfo.Fifth)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same matching rule as IsSetAsChild, but returns the first matching child
        /// itself, or null when none matches.
        /// </summary>
        public static IComTmNode GetTmChild(TransmissionDirection transmissionDirection, IComTmNode parentNode, TestManagerComponentInfo childPositionInfo)
        {
            EDirection instrumentDirection = ConvertToInstrumentDirection(transmissionDirection);
            for (int i = 1; i <= parentNode.GetActiveChildren(instrumentDirection).Count; i++)
            {
                IComTmNode child = parentNode.GetActiveChildren(instrumentDirection)[i];

                if (child.GetNodeId().ValueEquals((ComNodeId)childPositionInfo.TestManagerNodeID)
                    && child.GetFirstNodePosition(instrumentDirection) == childPositionInfo.First
                    && child.GetSecondNodePosition(instrumentDirection) == childPositionInfo.Second
                    && child.GetThirdNodePosition(instrumentDirection) == childPositionInfo.Third
                    && child.GetFourthNodePosition(instrumentDirection) == childPositionInfo.Fourth
                    && child.GetFifthNodePosition(instrumentDirection) == childPositionInfo.Fifth)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// The parent is looked up in the same direction used for the removal. The node is cast to
        /// ComTmNode, so an IComTmNode of another concrete type throws InvalidCastException.
        /// </summary>
        public static void RemoveNode(TransmissionDirection transmissionDirection, IComTmNode nodeToRemove)
        {
            EDirection instrumentDirection = ConvertToInstrumentDirection(transmissionDirection);
            IComTmNode parentNode = nodeToRemove.GetParent(instrumentDirection);
            parentNode.RemoveChild(instrumentDirection, (ComTmNode)nodeToRemove);
        }

        /// <summary>
        /// Forwards the component's node id, the converted direction, the five positions and
        /// TmContext to the parent's AddChild, and returns the node it creates.
        /// </summary>
        public static IComTmNode AddChild(IComTmNode parent, TransmissionDirection direction, TestManagerComponentInfo componentInfo)
        {
            IComTmNode createdChild = parent.AddChild((ComNodeId)componentInfo.TestManagerNodeID, ConvertToInstrumentDirection(direction), componentInfo.First, componentInfo.Second, componentInfo.Third, componentInfo.Fourth, componentInfo.Fifth, componentInfo.TmContext);

            return createdChild;
        }

        public static void CutLinkTo(TransmissionDirection direction, IComTmNode childNodeToCut)
        {
            // The removal goes through the child's parent in the given direction; the child itself
            // only supplies its parent.
            childNodeToCut.GetParent(ConvertToInstrumentDirection(direction)).CutChildLink(ConvertToInstrumentDirection(direction), (ComTmNode)childNodeToCut);
        }

        public static void Link(TransmissionDirection direction, IComTmNode parent, IComTmNode childNodeToLink)
        {
            // The child must be a ComTmNode because of the cast.
            parent.CreateChildLink(ConvertToInstrumentDirection(direction), (ComTmNode)childNodeToLink);
        }

        public static void CutLinkToAllChilds(TransmissionDirection direction, IComTmNode parent)
        {
            // The list of active children is fetched once before the loop; the loop indexes it
            // from 1 to Count.
            ComTmNodeList childrenNode = parent.GetActiveChildren(ConvertToInstrumentDirection(direction));
            for (int i = 1; i <= childrenNode.Count; i++)
            {
				parent.CutChildLink(ConvertToInstrumentDirection(direction), childrenNode[i]);
            }
        }

        /// <summary>
        /// Instance 0 keeps the context unchanged; otherwise "Instance" and the number are
        /// appended, e.g. ("Ctx", 2) gives "CtxInstance2".
        /// </summary>
        public static string BuildTmContext(string inTestContext, int instance)
        {
            if (instance == 0)
                return inTestContext;
            else
                return inTestContext + "Instance" + instance;
        }
    }
}
