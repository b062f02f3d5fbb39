/*
 * Creates TASignalAutoDetect instances that all share the work context given to the constructor.
 * Each call builds a new instance bound to the object ID passed in.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetect
{
    [CoverageExclude]
    public class SignalAutoDetectFactory : ISignalAutoDetectFactory
    {
        private readonly IWorkContext m_workContext;

        public SignalAutoDetectFactory(IWorkContext workContext)
        {
            m_workContext = workContext;
        }

        ITASignalAutoDetect ISignalAutoDetectFactory.CreateTASignalAutoDetect(IDbObjectID testAppContext)
        {
            return new TASignalAutoDetect(m_workContext, testAppContext);
        }
    }
}
