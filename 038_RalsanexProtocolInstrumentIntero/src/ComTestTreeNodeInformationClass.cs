namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Information wrapper exposing a single member at DispId 4; the lower DispIds are not declared
    /// on this class.
    /// </summary>
    [ComImport]
    [Guid("CEA1BC2D-A74B-46C2-A2E9-251E88AAAA55")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComTestTreeNodeInformationClass : ITestTreeNodeInformation, ComTestTreeNodeInformation
    {
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ComTestTreeNodePosition GetNodePosition([In] ETestTreeNodeDirection nodeDirection);
    }
}
