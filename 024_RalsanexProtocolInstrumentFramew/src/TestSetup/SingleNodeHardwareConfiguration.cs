/*
 * Fills a test manager component info with a node ID made by TestSetupUtility.CreateComNodeId from
 * the node number given at construction, and with the test feature's input instance ID.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetupTypes.Interop;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public class SingleNodeHardwareConfiguration : ITestFeatureHardwareConfiguration
    {
        private readonly int m_testManagerNodeId;
        private readonly ITestFeature m_testFeature;
        private readonly IWorkContext m_workContext;

        public SingleNodeHardwareConfiguration(int testManagerNodeId, ITestFeature testFeature, IWorkContext workContext)
        {
            m_testManagerNodeId = testManagerNodeId;
            m_testFeature = testFeature;
            m_workContext = workContext;
        }

        void ITestFeatureHardwareConfiguration.DoConfigureHwObject()
        {
        }

        /// <summary>
        /// The node ID is rebuilt from m_testManagerNodeId on every call, and First takes the
        /// feature's InstanceOnInputID as it stands at call time.
        /// </summary>
        void ITestFeatureHardwareConfiguration.FillTmInfo(ITestBluePrintElement bluePrintElement, TestManagerComponentInfo testManagerComponentInfo)
        {
            testManagerComponentInfo.TestManagerNodeID = TestSetupUtility.CreateComNodeId(m_testManagerNodeId, m_workContext);
            testManagerComponentInfo.First = m_testFeature.InstanceOnInputID;
        }
    }
}
