using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Manager of a protocol (datacom) instrument: it starts the instrument from its module manifest, hands it out,
    /// and suspends and resumes it while another instrument of the module runs (FTB-880) or the platform sleeps.
    /// </summary>
    public interface IProtocolInstrumentManager : IInstrumentManager, IInstrumentService<ProtocolInstrument>
    {
        void Suspend();

        void Resume();
    }
}
