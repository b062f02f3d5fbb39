/*
 * Declares the OTDR-side COM interface, dispatched by DispId like the OLM-side one and sharing its
 * Guid.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;

namespace Ralsanex.Catalog.Otdr.Services
{

    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [CLSCompliant(false)]
    public interface IComLinkOtdr
    {
        /// <summary>
        /// DispIds one to five must match the object on the other side.
        /// </summary>
        [DispId(1)]
        Int32 Version { get; }

        [DispId(2)]
        Int32 ProcessId { get; }

        [DispId(3)]
        void NotifyPropertyChanged(String propertyName);
        
        [DispId(4)]
        Boolean OtdrRealTimeRunning { get; }

        [DispId(5)]
        void PreForegroundAction();

    }
}
