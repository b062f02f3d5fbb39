namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComModuleInventoryClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("224BF950-D7DE-5DA1-9D63-D6A20F17089C"), TypeLibType((short)4160)]
    public interface IModuleInventory : IBaseStatistic
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(6)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(3)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(4)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(5)]
        new ComMemberList GetAvailableMembers();
        [System.Runtime.InteropServices.DispId(7)]
        ComModuleDescriptionList ModuleDescriptionList { get; }

        [System.Runtime.InteropServices.DispId(8)]
        ComHardwareOptionList HardwareOptionList { get; }

        [System.Runtime.InteropServices.DispId(9)]
        ComSoftwarePackageList SoftwarePackageList { get; }
    }
}
