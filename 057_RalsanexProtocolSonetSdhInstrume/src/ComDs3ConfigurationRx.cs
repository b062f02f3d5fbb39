/*
 * A COM interface whose CoClass attribute makes new ComDs3ConfigurationRx() create a
 * ComDs3ConfigurationRxClass instance.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, CoClass(typeof(ComDs3ConfigurationRxClass)), Guid("D4BE0936-C536-4E3D-A79D-5F6F5A9BDF0F"), TypeLibType(0x10c0)]
    public interface ComDs3ConfigurationRx : IBaseObject, IDs3ConfigurationRxEvents_Event, IDs3ConfigurationRx
    {
    }
}
