/*
 * Typed factory that creates a SatServiceCopier from a port, an rscStatus flag and an instrument;
 * Release hands the copier back.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Stream.UI
{
    public interface ISatServiceCopierCreatorFactory : ITypedFactory
    {
        SatServiceCopier CreateSatServiceCopier(FilterPortNumber portID, bool rscStatus, ProtocolInstrument instrument);
        void Release(SatServiceCopier satServiceCopier);
    }
}
