/*
 * A COM interface whose CoClass attribute makes new ComE1ConfigurationRx() create a
 * ComE1ConfigurationRxClass instance.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, CoClass(typeof(ComE1ConfigurationRxClass)), Guid("20BF8D5D-BE65-4927-A85A-C5DBED378A86"), TypeLibType(0x10c0)]
    public interface ComE1ConfigurationRx : IBaseObject, IE1ConfigurationRxEvents_Event, IE1ConfigurationRx
    {
    }
}
