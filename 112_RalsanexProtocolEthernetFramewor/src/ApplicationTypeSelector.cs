/*
 * Exposes write-only ApplicationType and ToolSelection properties that pass each new value into
 * the simplified test configuration and test injection objects given at construction, and write
 * only when the value differs from the one those objects currently report.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    internal sealed class ApplicationTypeSelector : IApplicationTypeSelector
    {
        private readonly ISimplifiedTestConfiguration m_simplifiedTestConfiguration;
        private readonly ITestInjection m_testInjection;

        /// <summary>
        /// Both dependencies must be non-null; Guard throws before any field is assigned.
        /// </summary>
        public ApplicationTypeSelector(ISimplifiedTestConfiguration simplifiedTestConfiguration, ITestInjection testInjection)
        {
            Guard.ThrowIfParamNull(simplifiedTestConfiguration, "simplifiedTestConfiguration");
            Guard.ThrowIfParamNull(testInjection, "testInjection");

            m_simplifiedTestConfiguration = simplifiedTestConfiguration;
            m_testInjection = testInjection;
        }

        public EApplicationType ApplicationType
        {
            set
            {
                // The current value is read first, so assigning an unchanged value causes no write
                // on the configuration object.
                if (m_simplifiedTestConfiguration.ApplicationType != value)
                {
                    m_simplifiedTestConfiguration.ApplicationType = value;
                }
            }
        }

        public EToolSelection ToolSelection
        {
            set
            {
                if (m_testInjection.ToolSelection != value)
                {
                    m_testInjection.ToolSelection = value;
                }
            }
        }
    }
}
