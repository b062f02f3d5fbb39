// Stand-in for the module definition COM type library's interop (Ralsanex.Kernos.ModuleDef.Interop, not in the
// tree): the module controller interface that 068 drives, its states and the power broadcast interface, with the
// members 068 calls.
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.ModuleDef.Interop
{
    /// <summary>States of a module controller.</summary>
    public enum EModuleState
    {
        moduleUnknown,
        moduleUnloaded,
        moduleStopped,
        moduleStandby,
        moduleMeasuring,
        moduleUnplugged
    }

    [ComImport, Guid("AD3FAF4D-1A9E-4BE4-B4E1-9369D664E1A5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModuleController
    {
        /// <summary>Card, link, unit and slot locate the module; Asynchronous returns before initialization ends (InitDone).</summary>
        void Initialize([In] short Card, [In] short Link, [In] short Unit, [In] short Slot, [In] bool Asynchronous);
        EModuleState State { get; }
        string FirmwareVersion { get; }
    }

    [ComImport, Guid("6D7A87B5-E01F-4EF5-AB81-EDF0A514ED79"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPowerBroadcast
    {
        int PowerBroadcast(int eventType, int eventData);
    }
}
