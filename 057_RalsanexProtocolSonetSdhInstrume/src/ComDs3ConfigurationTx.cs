/*
 * A COM interface whose CoClass attribute makes new ComDs3ConfigurationTx() create a
 * ComDs3ConfigurationTxClass instance.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, CoClass(typeof(ComDs3ConfigurationTxClass)), Guid("E245C4A8-8096-4AC5-9E60-67FDD64F748A"), TypeLibType(0x10c0)]
    public interface ComDs3ConfigurationTx : IBaseObject, IDs3ConfigurationTxEvents_Event, IDs3ConfigurationTx
    {
    }
}
