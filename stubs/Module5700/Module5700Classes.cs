// Stand-in for the CD/PMD (5700) module's COM interop (see Module5700Interop.cs): its creatable classes.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Module5700.Interop
{
    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000B002"), ClassInterface(ClassInterfaceType.None)]
    public class MultiAcquisitionStepClass : MultiAcquisitionStep, IMultiAcquisitionStep
    {
        public virtual extern double Wavelength { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern int NumberOfAverages { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern bool ChangePolarization { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern bool WaitLastStepTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000B003"), ClassInterface(ClassInterfaceType.None)]
    public class MultiAcquisitionStepCollectionClass : MultiAcquisitionStepCollection, IMultiAcquisitionStepCollection
    {
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern MultiAcquisitionStep this[int Index] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] MultiAcquisitionStep Step);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }
}
