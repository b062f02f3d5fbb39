/*
 * A managed wrapper for a read-only COM statistics class that exposes verdicts: one bool overall
 * verdict, a per-stream bool read through a method, and four ESatGlobalVerdict properties. No
 * property has a setter, so managed code can only read results. Each read is forwarded to the COM
 * object by dispatch ID. ObjectChanged is the only event exposed.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    
    
    [ComSourceInterfaces(typeof(ISatGlobalStatisticRxEvents), typeof(IBaseObjectEvents2))]
    [Guid("3F2CBE87-C12E-4E90-865C-0A0286AADA86")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public partial class ComSatGlobalStatisticRxClass : ISatGlobalStatisticRx, ComSatGlobalStatisticRx, ISatGlobalStatisticRxEvents_Event, IBaseObjectEvents2_Event {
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
        /// A plain bool, while the four sub-test verdicts below are ESatGlobalVerdict values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool GlobalVerdict { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Takes a streamId argument, and C# allows no parameterized property other than an
        /// indexer, so this read is a method called as get_SubTest1ServiceVerdict(id). The argument
        /// crosses as a 32-bit int, and this wrapper does not check its range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern bool get_SubTest1ServiceVerdict(int streamId);

        /// <summary>
        /// The four ESatGlobalVerdict properties use DispIds 9 to 12 in order: sub-test 1, sub-test
        /// 2, then the DTS verdicts for sub-tests 1 and 2.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern ESatGlobalVerdict SatSubTest1Verdict { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern ESatGlobalVerdict SatSubTest2Verdict { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern ESatGlobalVerdict SatSubTest1DTSVerdict { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// An enum value the managed ESatGlobalVerdict does not define still casts in without
        /// error, so switch statements over it need a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern ESatGlobalVerdict SatSubTest2DTSVerdict { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
