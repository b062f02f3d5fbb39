/*
 * Extends the installed-module COM interface through IDispatch only, adding dispatch ids 8 to 11
 * after the base interface's 1 to 7, so the ids never collide.
 */
namespace Ralsanex.Kernos.Platform.Detection
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("7695124E-F707-458F-B545-AE3EE7EC61E8"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    interface IERInstalledModule2 : IERInstalledModule
    {
        // new properties
        [DispId(8)]
        int DefaultOnlineAppIdentifier { get; }
        [DispId(9)]
        bool Simulable { get; }
        [DispId(10)]
        string DefaultOnlineAppName { get; }
        [DispId(11)]
        int InstrumentRemoteServer { get; }
    }
}
