/*
 * Fills test-manager component info for a DsnPdh blueprint element by turning its mapping into a
 * numbered node through a fixed table and copying its two positions. Only the six single-level
 * mappings have entries.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DsnPdhHardwareConfiguration : ITestFeatureHardwareConfiguration
    {
        private readonly IWorkContext m_workContext;
        private readonly Dictionary<DsnPdhMapping, int> m_tmNodeIdMap;

        public DsnPdhHardwareConfiguration(IWorkContext workContext)
        {
            m_workContext = workContext;
            m_tmNodeIdMap = new Dictionary<DsnPdhMapping, int>
                               {
                                   {DsnPdhMapping.E3, 44},
                                   {DsnPdhMapping.E4, 45},
                                   {DsnPdhMapping.Ds1, 25},
                                   {DsnPdhMapping.Ds3, 26},
                                   {DsnPdhMapping.E2, 27},
                                   {DsnPdhMapping.E1, 28}
                               };
        }

        void ITestFeatureHardwareConfiguration.FillTmInfo(ITestBluePrintElement bluePrintElement,
            TestManagerComponentInfo testManagerComponentInfo)
        {
            int nodeId;
            // The element's NodeId must be a DsnPdhTestCanvasNodeId, or the cast throws. A
            // combined mapping such as E3E2 has no entry and reaches Guard.Throw with
            // IndexOutOfRangeException; E1, for example, gives node 28.
            if (!m_tmNodeIdMap.TryGetValue(((DsnPdhTestCanvasNodeId)bluePrintElement.NodeId).Mapping, out nodeId))
            {
                Guard.Throw(new System.IndexOutOfRangeException("Invalid Mapping"));
            }

            var dsnpdhPositionInfo = (TFDsnPdhPositionInfo)bluePrintElement.Info;

            testManagerComponentInfo.TestManagerNodeID = TestSetupUtility.CreateComNodeId(nodeId, m_workContext);
            // Info must be a TFDsnPdhPositionInfo; Second is -1 when that info was built with a
            // single position.
            testManagerComponentInfo.First = dsnpdhPositionInfo.Position;
            testManagerComponentInfo.Second = dsnpdhPositionInfo.Position2;
            testManagerComponentInfo.PartialCouplingAllowed = true;
        }

        void ITestFeatureHardwareConfiguration.DoConfigureHwObject()
        {
        }
    }
}
