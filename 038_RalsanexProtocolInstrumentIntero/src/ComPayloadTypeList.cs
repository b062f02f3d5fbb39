/*
 * Declares a dispatch interface that adds no members to IPayloadTypeList, giving the payload type
 * list its own interface identifier for COM calls.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;

    [Guid("C1E3700B-9A74-488D-B234-73F0A41D91DE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ComPayloadTypeList : IPayloadTypeList
    {
    }
}
