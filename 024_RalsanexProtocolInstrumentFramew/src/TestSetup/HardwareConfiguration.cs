/*
 * Keeps the instrument's tree of test-manager nodes in step with test blueprints. GetTmInfo lazily
 * builds a TestManagerComponentInfo for each blueprint node and stores it on the node; this info
 * links the node to an IComTmNode on the instrument. RemoveFromHardwareNodesNoLongerInBluePrint
 * compares the applied test with the workbench test. It carries links over to matching nodes and
 * tears down nodes that have gone. AddInHardwareNodesInBluePrint then links, moves or creates
 * nodes and ends by promoting the workbench test to applied, so the remove pass has to run before
 * it. The other methods re-index applied nodes and switch partial coupling between a transmit and
 * a receive template.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Instrument;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public class HardwareConfiguration : IHardwareConfigurationFwk
    {
        /// <summary>
        /// Used only to reach the test setup's root test node, for blueprint nodes that have no
        /// linked ancestor.
        /// </summary>
        private readonly IComProtocolInstrument m_instrument;

        private IComProtocolInstrument Instrument
        {
            get
            {
                return m_instrument;
            }
        }

        internal HardwareConfiguration(IComProtocolInstrument instrument)
        {
            Guard.ThrowIfParamNull(instrument, "IComProtocolInstrument");

            m_instrument = instrument;         
        }
        
        void IHardwareConfigurationFwk.RemoveFromHardwareNodesNoLongerInBluePrint(ITestConstructionService testConstructionService)
        {
            // With no applied test, nothing has been configured on the instrument and there is
            // nothing to remove.
            if (testConstructionService.AppliedTest!= null)
            {
                // The levels are walked deepest first, so children are handled before their
                // parents: a child's links are cut and its node removed before its parent is
                // looked at.
                for(uint i = testConstructionService.AppliedTest.Depth; i != 0; i--)
                {
                    IList<ITestBluePrintElement> previousNodes;
                    testConstructionService.AppliedTest.TryGetNodesForDepth(i, out previousNodes);
                    
                    foreach(ITestBluePrintElement previousNode in previousNodes)
                    {
                        TestManagerComponentInfo previousTmNodeInfo = GetTmInfo(previousNode);
                        ITestBluePrintElement newNode;
                        // A workbench node with the same output ID and node ID counts as the same
                        // node. It takes over the existing tm node instead of getting a new one.
                        if (testConstructionService.WorkbenchTest.TryGetNode(previousNode.TFOutputId, previousNode.NodeId, out newNode))
                        {
                            if (previousTmNodeInfo.AssociatedTmNode != null)
                            {
                                // If a composite's children have changed, every child link of its
                                // tm node is cut. The add pass later relinks the children that are
                                // still present.
                                if ((previousNode is ITestBluePrintComposite) && 
                                    !((ITestBluePrintComposite)previousNode).HasSameChilds((ITestBluePrintComposite)newNode))
                                {
                                    TestSetupUtility.CutLinkToAllChilds(((ITestBluePrintComponent)previousNode).TestFeature.Direction, previousTmNodeInfo.AssociatedTmNode);
                                }

                                TestManagerComponentInfo newTmNodeInfo = GetTmInfo(newNode);
                                // The live tm node is passed to the new blueprint node, so the add
                                // pass treats it as already present.
                                newTmNodeInfo.AssociatedTmNode = previousTmNodeInfo.AssociatedTmNode;
                            }
                        }//the node does not belong to the new blue print
                        else if (previousTmNodeInfo.AssociatedTmNode != null)
                        {
                            // The order matters. Test apps first drop their indexed objects, then
                            // the tm node's child links are cut, then the node is removed. Finally
                            // the association is cleared so the removed node is not reused.
                            RemoveObjectsFromIndexer((ITestBluePrintComponent)previousNode);
                            TestSetupUtility.CutLinkToAllChilds(((ITestBluePrintComponent)previousNode).TestFeature.Direction, previousTmNodeInfo.AssociatedTmNode);
                            TestSetupUtility.RemoveNode(((ITestBluePrintComponent)previousNode).TestFeature.Direction, previousTmNodeInfo.AssociatedTmNode);
                            previousTmNodeInfo.AssociatedTmNode = null;
                        }//if it is not in the new testbluprint, remove it from the instrument and the indexer
                    }
                }
            }
        }

        void IHardwareConfigurationFwk.AddInHardwareNodesInBluePrint(ITestConstructionService testConstructionService)
        {
            // The levels are walked top first, so each parent is linked before its children look
            // it up through GetParentTmNode.
            for (uint i = 1; i <= testConstructionService.WorkbenchTest.Depth; i++)
            {
                IList<ITestBluePrintElement> nodes;
                testConstructionService.WorkbenchTest.TryGetNodesForDepth(i, out nodes);
                foreach (ITestBluePrintElement node in nodes)
                {
                    // GetTmInfo may rebuild the info here, and in doing so it clears the element's
                    // new flag.
                    TestManagerComponentInfo tmNodeInfo = GetTmInfo(node);
                    //if the node does not belong to the searched subtree, its parent tm node is the one already set on the instrument
                    IComTmNode parentTmNode = GetParentTmNode(node);

                    // Only nodes with a TestManagerNodeID get a tm node of their own. The others
                    // have their association cleared, so their children resolve to a higher
                    // ancestor.
                    if (tmNodeInfo.TestManagerNodeID != null)
                    {
                        // If the node is already a child of the expected parent, the instrument is
                        // left unchanged; at most a missing association is filled in below.
                        if (!TestSetupUtility.IsSetAsChild(((ITestBluePrintComponent)node).TestFeature.Direction, parentTmNode, tmNodeInfo))
                        {
                            TestManagerComponentInfo oldTmNodeInfo = null;
                            ITestBluePrintElement oldNode;
                            if (testConstructionService.AppliedTest != null && testConstructionService.AppliedTest.TryGetNode(node.TFOutputId, node.NodeId, out oldNode))
                            {
                                oldTmNodeInfo = GetTmInfo(oldNode);
                            }

                            // If the old node had the same ID and was already a child of this
                            // parent, the tm node is only moved to the new position values and is
                            // not relinked.
                            if (oldTmNodeInfo != null && oldTmNodeInfo.TestManagerNodeID != null &&
                                oldTmNodeInfo.TestManagerNodeID.ValueEquals((ComNodeId)tmNodeInfo.TestManagerNodeID) &&
                                TestSetupUtility.IsSetAsChild(((ITestBluePrintComponent)node).TestFeature.Direction, parentTmNode, oldTmNodeInfo))
                            {
                                tmNodeInfo.AssociatedTmNode.ModifyNodePosition(TestSetupUtility.ConvertToInstrumentDirection(((ITestBluePrintComponent)node).TestFeature.Direction),
                                                                               tmNodeInfo.First,
                                                                               tmNodeInfo.Second,
                                                                               tmNodeInfo.Third,
                                                                               tmNodeInfo.Fourth,
                                                                               tmNodeInfo.Fifth);
                            }
                            else if (tmNodeInfo.AssociatedTmNode != null)
                            {
                                // This tm node was carried over by the remove pass, so it only
                                // needs to be linked under its new parent.
                                TestSetupUtility.Link(((ITestBluePrintComponent)node).TestFeature.Direction, parentTmNode, tmNodeInfo.AssociatedTmNode);
                            }//node that was already in the hardware configuration
                            else
                            {
                                // For a new node, the tm node is created under the parent and
                                // stored on the info first. Then the test feature configures its
                                // hardware object, and then its test apps index their objects.
                                tmNodeInfo.AssociatedTmNode = TestSetupUtility.AddChild(parentTmNode, ((ITestBluePrintComponent)node).TestFeature.Direction, tmNodeInfo);
                                ((ITestFeatureFwk)((ITestBluePrintComponent)node).TestFeature).DoConfigureHwObject();
                                AddObjectsToIndexer((ITestBluePrintComponent)node);
                            }//node was not in the hardware configuration
                        }//the node is not correctly configured on the instrument
                        else if (tmNodeInfo.AssociatedTmNode == null)
                        {
                            // The node is already a child on the instrument but has no association
                            // yet, so the existing child is looked up instead of adding a new one.
                            tmNodeInfo.AssociatedTmNode = TestSetupUtility.GetTmChild(((ITestBluePrintComponent)node).TestFeature.Direction, parentTmNode, tmNodeInfo);
                        }//if the tm node already exist don't add it to the instrument
                    }//if the testfeature corresponds to a hardware config
                    else
                    {
                        tmNodeInfo.AssociatedTmNode = null;
                    }//if it is data node. Keep the association to the parent's tmNode and set the association when the node is leaf
                }//foreach testbluePrintNode
            }
            // Promotion happens only after every level has been processed. From here on, the
            // workbench test is the applied test that the next remove pass compares against.
            testConstructionService.UpgradeWorkbenchTestToAppliedTest();
        }	

        void IHardwareConfigurationFwk.AddTAObjectsToIndexer(ITestTemplateFwk testTemplate)
        {
            // Walks the applied test from the top down. Where a tm node is linked, its context is
            // sent to the instrument; the node's usable test apps index their objects whether or
            // not a tm node is linked.
            ITestBluePrint testBluePrint = testTemplate.TestConstructionService.AppliedTest;
            for (uint i = 1; i <= testBluePrint.Depth; ++i)
            {
                IList<ITestBluePrintElement> nodes;
                testBluePrint.TryGetNodesForDepth(i, out nodes);

                foreach (ITestBluePrintElement node in nodes)
                {
                    ITestBluePrintElement appliedNode;
                    // The node is looked up again in the same blueprint, and the tm info is taken
                    // from the element this lookup returns, not from the list entry.
                    testBluePrint.TryGetNode(node.TFOutputId, node.NodeId, out appliedNode);

                    TestManagerComponentInfo tmNodeInfo = GetTmInfo(appliedNode);
                    IComTmNode associatedTmNode = tmNodeInfo.AssociatedTmNode;
                    if(associatedTmNode !=null)
                        associatedTmNode.UpdateContext(TestSetupUtility.ConvertToInstrumentDirection(((ITestBluePrintComponent)node).TestFeature.Direction), tmNodeInfo.TmContext);
                    AddObjectsToIndexer((ITestBluePrintComponent)node);
                }
            }
        }

        /// <summary>
        /// Only test apps marked usable index their objects. Removal, below, goes to every
        /// associated app without that check.
        /// </summary>
        private static void AddObjectsToIndexer(ITestBluePrintComponent node)
        {
            foreach (TestAppNodeDependencyInfo testAppInfo in node.AssociatedTestAppInfoList)
            {
                if (testAppInfo.TestAppUsable)
                {
                    testAppInfo.TestApp.AddObjectsToIndexer();
                }
            }
        }

        private static void RemoveObjectsFromIndexer(ITestBluePrintComponent nodeToBeRemoved)
        { 
             foreach (TestAppNodeDependencyInfo testAppInfo in nodeToBeRemoved.AssociatedTestAppInfoList)
             {
                 testAppInfo.TestApp.RemoveObjectsFromIndexer();
             }
        }

        /// <summary>
        /// Returns the node's cached info, creating it and storing it on the node on first use. The
        /// info is refilled from the test feature in three cases: when it was just created; when
        /// the element's info is still flagged as new (the flag is cleared here, so this happens
        /// once); or when the feature's direction differs from the one recorded. Each refill
        /// records the direction and context, so later calls can detect a change.
        /// </summary>
        private static TestManagerComponentInfo GetTmInfo(ITestBluePrintElement bluePrintElement)
        {
            ITestBluePrintComponent node = (ITestBluePrintComponent)bluePrintElement;
            ITestFeature tf = node.TestFeature;
            TestManagerComponentInfo tmInfo = (TestManagerComponentInfo)node.HardwareConfigInfo;
            bool recomputeTmInfo = false;

            if (tmInfo == null)
            {
                recomputeTmInfo = true;
                tmInfo = new TestManagerComponentInfo(null, tf.Direction);
                node.HardwareConfigInfo = tmInfo;
            }

            //if this is the first time we see the node, we need to re-initialize the tminfo
            if (bluePrintElement.Info != null && bluePrintElement.Info.IsNew)
            {
                recomputeTmInfo = true;
                bluePrintElement.Info.ClearNewFlag();
            }

            //if the direction has changed, we need to re-initialize the tminfo
            if (tmInfo.Direction != tf.Direction)
            {
                recomputeTmInfo = true;
            }

            if (recomputeTmInfo)
            {
                ((ITestFeatureFwk)tf).FillTmInfo(bluePrintElement, tmInfo);

                //let's keep track of the direction
                tmInfo.Direction = tf.Direction;
                //let's keep track of the context
                tmInfo.InTestContext = ((ITestFeatureFwk)((ITestBluePrintComponent)bluePrintElement).TestFeature).Context.InTestContext;
            }
                        
            return tmInfo;
        }

        /// <summary>
        /// Climbs the parent chain to the first ancestor that has a linked tm node. If no ancestor
        /// has one, the root test node of the instrument's test setup is returned. Example: node C
        /// under B under A, with only A linked, gets A's tm node.
        /// </summary>
        private IComTmNode GetParentTmNode(ITestBluePrintElement testBluePrintElement)
        {
            ITestBluePrintComponent parentNode = ((ITestBluePrintComponent)testBluePrintElement).Parent;
            while (parentNode != null)
            {
                TestManagerComponentInfo tmNodeInfo = ((TestManagerComponentInfo)parentNode.HardwareConfigInfo);
                IComTmNode associatedTmNode = tmNodeInfo.AssociatedTmNode;
                if (associatedTmNode != null)
                {
                    return associatedTmNode;
                }
                parentNode = parentNode.Parent;
            }
            return this.Instrument.GetTestSetup().GetTestNode();
        }

        void IHardwareConfigurationFwk.PartialCoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx)
        {
            ITestBluePrint appliedRxTestBluePrint = testTemplateRx.TestConstructionService.AppliedTest;
            ITestBluePrint appliedTxTestBluePrint = testTemplateTx.TestConstructionService.AppliedTest;

            // At each Tx depth, only the first node is compared, against the first node at each Rx
            // depth. For the first pair with equal NodeId whose infos both allow partial coupling,
            // coupling is switched on for both tm nodes and the method returns, so at most one
            // pair is coupled.
            for (uint depth = 1; depth <= appliedTxTestBluePrint.Depth; depth++)
            {
                IList<ITestBluePrintElement> nodes;
                appliedTxTestBluePrint.TryGetNodesForDepth(depth, out nodes);
                ITestBluePrintElement node;
                appliedTxTestBluePrint.TryGetNode(nodes[0].TFOutputId, nodes[0].NodeId, out node);
                for (uint compareDepth = 1; compareDepth <= appliedRxTestBluePrint.Depth; compareDepth++)
                {
                    IList<ITestBluePrintElement> compareNodes;
                    appliedRxTestBluePrint.TryGetNodesForDepth(compareDepth, out compareNodes);

                    if (nodes[0].NodeId.Equals(compareNodes[0].NodeId))
                    {
                        ITestBluePrintElement compareNode;
                        appliedRxTestBluePrint.TryGetNode(compareNodes[0].TFOutputId, compareNodes[0].NodeId, out compareNode);

                        TestManagerComponentInfo compareTmNodeInfo = GetTmInfo(compareNode);
                        TestManagerComponentInfo tmNodeInfo = GetTmInfo(node);

                        if (tmNodeInfo.PartialCouplingAllowed && compareTmNodeInfo.PartialCouplingAllowed)
                        {
                            compareTmNodeInfo.AssociatedTmNode.SetPartialCouplingStatus(true, TestSetupUtility.ConvertToInstrumentDirection(((ITestBluePrintComponent)compareNodes[0]).TestFeature.Direction));
                            tmNodeInfo.AssociatedTmNode.SetPartialCouplingStatus(true, TestSetupUtility.ConvertToInstrumentDirection(((ITestBluePrintComponent)nodes[0]).TestFeature.Direction));
                            return ;
                        }
                    }
                }
            }
        }

        void IHardwareConfigurationFwk.PartialDecoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx)
        {
            ITestBluePrint appliedRxTestBluePrint = testTemplateRx.TestConstructionService.AppliedTest;
            ITestBluePrint appliedTxTestBluePrint = testTemplateTx.TestConstructionService.AppliedTest;

            IList<ITestBluePrintElement> appliedRxFirstDepth;
            appliedRxTestBluePrint.TryGetNodesForDepth(1, out appliedRxFirstDepth);
            IList<ITestBluePrintElement> appliedTxFirstDepth;
            appliedTxTestBluePrint.TryGetNodesForDepth(1, out appliedTxFirstDepth);

            ITestBluePrintElement appliedRxFirstDepthNode;
            appliedRxTestBluePrint.TryGetNode(appliedRxFirstDepth[0].TFOutputId, appliedRxFirstDepth[0].NodeId, out appliedRxFirstDepthNode);
            ITestBluePrintElement appliedTxFirstDepthNode;
            appliedTxTestBluePrint.TryGetNode(appliedTxFirstDepth[0].TFOutputId, appliedTxFirstDepth[0].NodeId, out appliedTxFirstDepthNode);

            // Coupling is switched off on the parent tm node of each template's first top-level
            // node. That is the first linked ancestor, or otherwise the root test node.
            IComTmNode rxParentTmNode = GetParentTmNode(appliedRxFirstDepthNode);
            IComTmNode txParentTmNode = GetParentTmNode(appliedTxFirstDepthNode);

            rxParentTmNode.SetPartialCouplingStatus(false, TestSetupUtility.ConvertToInstrumentDirection(((ITestBluePrintComponent)appliedRxFirstDepth[0]).TestFeature.Direction));
            txParentTmNode.SetPartialCouplingStatus(false, TestSetupUtility.ConvertToInstrumentDirection(((ITestBluePrintComponent)appliedTxFirstDepth[0]).TestFeature.Direction));
        }
    }
}
