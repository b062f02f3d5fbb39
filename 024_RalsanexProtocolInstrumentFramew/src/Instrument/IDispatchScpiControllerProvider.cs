/*
 * Exposes to COM through IDispatch one method that returns an IDispatch-marshalled object under
 * dispatch ID int.MaxValue.
 */
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Framework.Instrument
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("D106AD25-B2EE-414c-AC50-56EDA8375CE4")]
    public interface IDispatchScpiControllerProvider
    {
        [DispId(int.MaxValue)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetDispatchInterface();
    }
}
