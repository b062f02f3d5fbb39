/*
 * Reads a data path string and its direction from a COM object through two read-only,
 * runtime-forwarded getters.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("33257ECF-A5CB-4C2A-ACA8-A877AE948560"), ClassInterface(ClassInterfaceType.None)]
    public class ComTestTreeNodeDataPathClass : ITestTreeNodeDataPath, ComTestTreeNodeDataPath
    {
        /// <summary>
        /// The value crosses the COM boundary as a BSTR and is converted to a managed string.
        /// </summary>
        public virtual extern string DataPath { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern ETestTreeNodeDirection Direction { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }
    }
}
