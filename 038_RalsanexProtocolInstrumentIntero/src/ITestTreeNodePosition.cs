namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Position of a node in the test tree, one number per level.
    /// </summary>
    [ComImport, Guid("81A0F13A-EAC5-530D-B80E-0D7CAF93CC2C"), TypeLibType((short)4160)]
    public interface ITestTreeNodePosition
    {
        [DispId(1)]
        int FirstLevelNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        int SecondLevelNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int ThirdLevelNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        int FourthLevelNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        int FifthLevelNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
    }
}
