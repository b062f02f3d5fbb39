/*
 * Declares a dispatch interface that adds nothing of its own to IPatternList, giving the list its
 * own interface identifier for COM calls.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;

    [Guid("31DB1E8C-ADA4-4268-BB3F-82A0EBF2667F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ComPatternList : IPatternList
    {
    }
}
