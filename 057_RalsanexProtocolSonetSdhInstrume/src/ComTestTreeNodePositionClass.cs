/*
 * Reports a node's place in the test tree as five integer level numbers, first through fifth. Each
 * number is read from the COM object by its own runtime-forwarded getter, with DispIds 1 to 5.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("10F53D71-9E07-4CE6-85A0-8F8E5A88380C"), ClassInterface(ClassInterfaceType.None)]
    public class ComTestTreeNodePositionClass : ITestTreeNodePosition, ComTestTreeNodePosition
    {
        /// <summary>
        /// The five getters are separate, so reading a full position takes five calls across the
        /// COM boundary, and nothing here groups them into one snapshot.
        /// </summary>
        public virtual extern int FirstLevelNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        public virtual extern int SecondLevelNumber { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern int ThirdLevelNumber { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern int FourthLevelNumber { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern int FifthLevelNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }
    }
}
