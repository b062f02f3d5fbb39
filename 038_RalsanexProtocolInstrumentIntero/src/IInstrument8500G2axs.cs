namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComInstrument8500G2axsClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("F8536BD2-F901-5591-8ADC-4027B502ACC2"), TypeLibType((short)4160)]
    public interface IInstrument8500G2axs
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetInterfaceInstance([In] [MarshalAs(UnmanagedType.BStr)] string interfaceKey);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)]
        void StartCriticalOperation();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)]
        void StopCriticalOperation();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        ComDatapathKeyList GetDatapathsForType([In] Guid guid);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)]
        void ResetToFactoryDefaults();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)]
        byte[] SerializeToDataModel();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)]
        void RestoreFromDataModel([In] byte[] savedTest);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)]
        void RollBackTestConfiguration([In] short testNumber);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)]
        void Suspend();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)]
        void Resume();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)]
        void KeepPowerUpFileOnExit([In] bool exitFromCriticalPower);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)]
        void FastShutdown();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)]
        void ResetToFactoryDefaultsWithoutRestart();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)]
        void SuspendPower([In] bool criticalPower);
    }
}
