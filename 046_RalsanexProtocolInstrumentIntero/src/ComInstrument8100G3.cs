namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the 8100G3 instrument.
    /// </summary>
    [ComImport, Guid("68292747-1A84-4E87-9B61-1FD842CB6577"), CoClass(typeof(ComInstrument8100G3Class))]
    public interface ComInstrument8100G3 : IInstrument8100G3, IProtocolInstrumentEvents_Event
    {
    }
}
