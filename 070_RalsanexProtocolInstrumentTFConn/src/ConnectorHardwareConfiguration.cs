/*
 * Maps a blueprint element on a connector test canvas to the test-manager component behind it,
 * filling in the component's node ID, its first resource index and, for lanes, its instance
 * number. The constructor builds four fixed lookup tables, one for each kind of canvas node ID,
 * and stores the direction and work context. FillTmInfo picks a table by the runtime type of the
 * element's node ID and looks up an integer mapping key. It then turns that key into a COM node ID
 * through TestSetupUtility. Only plain connector nodes depend on the direction, which chooses
 * their slot.
 */
using System.Collections.Generic;
using ConnectorType = Ralsanex.Protocol.Instrument.TFConnectorTypes.ConnectorType;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using System;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class ConnectorHardwareConfiguration : ITestFeatureHardwareConfiguration
    {
        /// <summary>
        /// Mapping keys per connector type; several types share a key, so different connectors can
        /// resolve to the same test-manager node.
        /// </summary>
        private readonly Dictionary<ConnectorType, int> m_tmNodeIdMap;
        private readonly Dictionary<ConnectorUtilityType, int> m_tmUtilityNodeIdMap;
        private readonly Dictionary<TFConnectorTypes.ConnectorLaneConfiguration, int> m_tmLaneConfigNodeIdMap;
        private readonly Dictionary<ConnectorLaneType, int> m_tmLaneTypeNodeIdMap;
        /// <summary>
        /// Read only by GetSlotId and fixed for the life of the instance.
        /// </summary>
        private readonly TransmissionDirection m_direction;
        /// <summary>
        /// Handed to TestSetupUtility.CreateComNodeId each time a node ID is built.
        /// </summary>
        private readonly IWorkContext m_workContext;

        public ConnectorHardwareConfiguration(TransmissionDirection direction, IWorkContext workContext)
        {
            // The tables are filled only here and only read afterwards; a value missing from its
            // table makes FillTmInfo pass an IndexOutOfRangeException to Guard.Throw.
            m_tmNodeIdMap = new Dictionary<TFConnectorTypes.ConnectorType, int>
                                {
                                    { ConnectorType.ProprietaryCxp, 6 },
                                    { ConnectorType.CfpElectricalLoopback, 6 },
                                    { ConnectorType.Cxp, 6 },
                                    { ConnectorType.Cfp, 6 },
                                    { ConnectorType.InternalLoopback, 4 },
                                    { ConnectorType.Xfp, 2 },
                                    { ConnectorType.Qsfp, 77 },
                                    { ConnectorType.Sfp, 79 },
                                    { ConnectorType.SfpPlus, 150 },
                                    { ConnectorType.Bnc, 150 },
                                    { ConnectorType.Bantam, 150 },
                                    { ConnectorType.Rj48c, 150 },
                                    { ConnectorType.Rj45, 150 },
                                    { ConnectorType.Trn, 150 },
                                };

            m_tmUtilityNodeIdMap = new Dictionary<ConnectorUtilityType, int>
                                       {
                                           { ConnectorUtilityType.Mdio, 152 },
                                           { ConnectorUtilityType.Cfp, 163 },
                                       };

            m_tmLaneTypeNodeIdMap = new Dictionary<ConnectorLaneType, int>
                                        {
                                            { ConnectorLaneType.AuiLane, 159 },
                                            { ConnectorLaneType.OpticLane, 151 },
                                        };

            // All three lane configurations share one key, so the chosen configuration does not
            // change the resulting node ID.
            m_tmLaneConfigNodeIdMap = new Dictionary<TFConnectorTypes.ConnectorLaneConfiguration, int>
                                          {
                                              { TFConnectorTypes.ConnectorLaneConfiguration.Lane4x10, 158 },
                                              { TFConnectorTypes.ConnectorLaneConfiguration.Lane4x25, 158 },
                                              { TFConnectorTypes.ConnectorLaneConfiguration.Lane10x10, 158 },
                                          };
            m_direction = direction;
            m_workContext = workContext;
        }

        void ITestFeatureHardwareConfiguration.DoConfigureHwObject()
        {
        }

        void ITestFeatureHardwareConfiguration.FillTmInfo(ITestBluePrintElement bluePrintElement, TestManagerComponentInfo testManagerComponentInfo)
        {
            // TryGetValue overwrites mappingKey in every branch that reaches it; resourceIndex
            // keeps its default of 1 for utility and lane-configuration nodes.
            int mappingKey = -1;
            int resourceIndex = 1;

            // The checks use the runtime type of NodeId, and the first matching is test decides
            // which table is used.
            if (bluePrintElement.NodeId is ConnectorTestCanvasNodeId)
            {
                if (!m_tmNodeIdMap.TryGetValue(((ConnectorTestCanvasNodeId)bluePrintElement.NodeId).Type, out mappingKey))
                {
                    Guard.Throw(new IndexOutOfRangeException("Invalid ConnectorType"));
                }
                // Example: a Qsfp connector with an Rx direction gives key 77 and First 2; with
                // any other direction First is 1.
                resourceIndex = GetSlotId();
            }
            else if (bluePrintElement.NodeId is ConnectorUtilityTestCanvasNodeId)
            {
                if (!m_tmUtilityNodeIdMap.TryGetValue(((ConnectorUtilityTestCanvasNodeId)bluePrintElement.NodeId).Type, out mappingKey))
                {
                    Guard.Throw(new IndexOutOfRangeException("Invalid ConnectorUtilityType"));
                }
            }
            else if (bluePrintElement.NodeId is ConnectorLaneConfigurationTestCanvasNodeId)
            {
                if (!m_tmLaneConfigNodeIdMap.TryGetValue(((ConnectorLaneConfigurationTestCanvasNodeId)bluePrintElement.NodeId).Type, out mappingKey))
                {
                    Guard.Throw(new IndexOutOfRangeException("Invalid ConnectorLaneConfiguration"));
                }
            }
            else if (bluePrintElement.NodeId is ConnectorLaneTestCanvasNodeId)
            {
                if (!m_tmLaneTypeNodeIdMap.TryGetValue(((ConnectorLaneTestCanvasNodeId)bluePrintElement.NodeId).Type, out mappingKey))
                {
                    Guard.Throw(new IndexOutOfRangeException("Invalid LaneType"));
                }
                // Instance takes the lane number as it is, while First adds one to it: lane 0
                // gives First 1 and Instance 0, and lane 3 gives First 4 and Instance 3.
                resourceIndex = ((ConnectorLaneTestCanvasNodeId)bluePrintElement.NodeId).Number + 1;
                testManagerComponentInfo.Instance = ((ConnectorLaneTestCanvasNodeId)bluePrintElement.NodeId).Number;
            }
            else
            {
                // Node ID types outside the four handled kinds go to Guard.Throw as unsupported.
                Guard.Throw(new IndexOutOfRangeException("Unsupported blueprint node"));
            }


            // Runs after the branches, so all four kinds share one conversion from key to node ID.
            testManagerComponentInfo.TestManagerNodeID = (IComNodeId)TestSetupUtility.CreateComNodeId(mappingKey, m_workContext);
            testManagerComponentInfo.First = resourceIndex;
        }

        private int GetSlotId()
        {
            // Rx selects slot 2; any other direction value selects slot 1.
            return m_direction == TransmissionDirection.Rx ? 2 : 1;
        }
    }
}
