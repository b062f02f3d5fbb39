/*
 * Fills test manager component information for each blueprint element of the pattern feature.
 * Pattern nodes are resolved through a fixed map from pattern type to node number; lane nodes use
 * one shared node number plus their lane index. Any other node type is rejected through
 * Guard.Throw.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
  public class PatternHardwareConfiguration : ITestFeatureHardwareConfiguration
  {
    readonly private IWorkContext m_workContext;

    // mapping from PatternType to TmId
    readonly Dictionary<PatternType, int> m_tmNodeIdMap;

    public PatternHardwareConfiguration(IWorkContext workContext)
    {
      m_workContext = workContext;
      // Exactly three pattern types are mapped. A PatternTestCanvasNodeId of any other type fails
      // the lookup in FillTmInfo.
      m_tmNodeIdMap = new Dictionary<PatternType, int>();
      m_tmNodeIdMap.Add(PatternType.BertTelecom, 46);
      m_tmNodeIdMap.Add(PatternType.BertDatacom, 175);
      m_tmNodeIdMap.Add(PatternType.BertController, 162);
    }

    void ITestFeatureHardwareConfiguration.DoConfigureHwObject()
    {
    }

    void ITestFeatureHardwareConfiguration.FillTmInfo(ITestBluePrintElement bluePrintElement, TestManagerComponentInfo testManagerComponentInfo)
    {
      // Stays -1 only on the rejected branches.
      int tmNodeID = -1;

      if (bluePrintElement.NodeId is PatternTestCanvasNodeId)
      {
        // A type missing from the map is reported as an IndexOutOfRangeException through
        // Guard.Throw.
        if (!m_tmNodeIdMap.TryGetValue(((PatternTestCanvasNodeId) bluePrintElement.NodeId).Type,
                                       out tmNodeID))
        {
          Guard.Throw(new IndexOutOfRangeException("Invalid PatternType"));
        }
      }
      else if (bluePrintElement.NodeId is PatternLaneTestCanvasNodeId)
      {
        // All lanes share this one node number and are told apart by their index. For example,
        // lane 3 gives First = 4 and Instance = 3.
        tmNodeID = 168;
        testManagerComponentInfo.First = ((PatternLaneTestCanvasNodeId) bluePrintElement.NodeId).Number + 1;
        testManagerComponentInfo.Instance = ((PatternLaneTestCanvasNodeId) bluePrintElement.NodeId).Number;
      }
      else
      {
        Guard.Throw(new IndexOutOfRangeException("Unsupported blueprint node"));
      }

      // Runs for both supported node kinds. The numeric ID is turned into a COM node ID with the
      // same work context.
      testManagerComponentInfo.TestManagerNodeID = (IComNodeId) TestSetupUtility.CreateComNodeId(tmNodeID, m_workContext);
      testManagerComponentInfo.PartialCouplingAllowed = true;
    }
  }
}
