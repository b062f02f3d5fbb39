using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part.
    public interface IDbSuspendResumeProcessor : IDbObjectProcessor, ISuspendResumeListener
    {
    }
}
