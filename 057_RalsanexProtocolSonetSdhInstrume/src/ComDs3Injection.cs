/*
 * A COM interface whose CoClass attribute makes new ComDs3Injection() create a
 * ComDs3InjectionClass instance.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, CoClass(typeof(ComDs3InjectionClass)), Guid("C214350B-AC4C-4D41-A8B6-36B7839B65FF"), TypeLibType(0x10c0)]
    public interface ComDs3Injection : IBaseObject, IDs3InjectionEvents_Event, IDs3Injection
    {
    }
}
