/*
 * A managed wrapper for a read-only COM statistics class that reports a test's progress. It gives
 * the current service and step numbers, the current sub-test, a global status and two completion
 * flags. Every property has only a getter, so managed code can only read these values or handle
 * ObjectChanged, the one event exposed. The shared DispId 1 to 6 calls come first, then the
 * properties at DispIds 7 to 12, each read forwarded by dispatch ID.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    
    
    [ComSourceInterfaces(typeof(ISatGlobalStatisticTxEvents), typeof(IBaseObjectEvents2))]
    [Guid("CD89DC2F-CE9B-4498-B6A9-4A0D6853BA04")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public partial class ComSatGlobalStatisticTxClass : ISatGlobalStatisticTx, ComSatGlobalStatisticTx, ISatGlobalStatisticTxEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// Returned as an int. The COM object sets the numbering base, so don't assume zero when
        /// using it as an index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern int CurrentService { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read separately from CurrentService, so the two reads are two COM calls and may reflect
        /// different moments of a running test.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern int CurrentStep { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// ESatSubTest and ESatGlobalStatus cross as their integer form. A value the managed enum
        /// does not define still casts in without error.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern ESatSubTest CurrentSubTest { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern ESatGlobalStatus GlobalStatus { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Separate bool flags for single-service and multi-service completion, under DispIds 11
        /// and 12. Each flag is read on its own, so reading both takes two COM calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern bool SingleServiceTestCompletionStatus { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern bool MultiServiceTestCompletionStatus { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
