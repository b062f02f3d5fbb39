namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComSatAllServicesAllPortsConfigurationClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("4B968965-984E-55DB-8B2D-82606B6ED0C2"), TypeLibType((short)4160)]
    public interface ISatAllServicesAllPortsConfiguration : IBaseConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
        new EObjectState GetMemberState([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)]
        double GetPreCirStepValue([In()] int preCirStepIndex);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)]
        void AddPreCirStep([In()] double preCirStepValue);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(55)]
        void DeletePreCirStep([In()] int preCirStepIndex);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(56)]
        void EditPreCirStep([In()] int preCirStepIndex, [In()] double preCirStepValue);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(57)]
        void RestoreDefaultValues();
        [System.Runtime.InteropServices.DispId(58)]
        int NumberOfPreCirSteps { get; }

        [System.Runtime.InteropServices.DispId(59)]
        int SingleServiceTestStepDuration { get; set; }
    }
}
