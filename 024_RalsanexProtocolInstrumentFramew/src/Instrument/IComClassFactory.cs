/*
 * Declares a COM-imported, IUnknown-based interface with CreateInstance and LockServer.
 * PreserveSig makes each method return its HRESULT as an int instead of throwing, so callers must
 * check it. CreateInstance takes an aggregation outer object and an interface ID by ref, and hands
 * the object back through an out parameter.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Instrument
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("00000001-0000-0000-C000-000000000046")]
    [ComVisible(true)]
    public interface IComClassFactory
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int CreateInstance(
            [In, MarshalAs(UnmanagedType.Interface)] object pUnkOuter,
            ref System.Guid riid,
            [MarshalAs(UnmanagedType.Interface), Out] out object obj);


        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int LockServer([In] bool fLock);
    }
}
