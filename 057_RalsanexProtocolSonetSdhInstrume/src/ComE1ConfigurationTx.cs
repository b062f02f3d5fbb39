/*
 * A COM interface whose CoClass attribute makes new ComE1ConfigurationTx() create a
 * ComE1ConfigurationTxClass instance.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(0x10c0), CoClass(typeof(ComE1ConfigurationTxClass)), Guid("E32E356E-B11A-415D-AB01-8508B573D0FF")]
    public interface ComE1ConfigurationTx : IBaseObject, IE1ConfigurationTxEvents_Event, IE1ConfigurationTx
    {
    }
}
