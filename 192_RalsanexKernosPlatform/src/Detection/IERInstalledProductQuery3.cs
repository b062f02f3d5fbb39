/*
 * An IDispatch-only COM interface for module lookups that also take a byte buffer. One call
 * returns the module through an out parameter; the other returns that module's online app
 * collection.
 */
namespace Ralsanex.Kernos.Platform.Detection
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("CE3B5110-776D-4D68-A5F9-909C7C755E96"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    interface IERInstalledProductQuery3
    {
        [DispId(12)]
        void InstalledModuleFromID2(int nModuleID, byte[] pBuffer, bool bKeep, out IERInstalledModule module);

        [DispId(13)]
        IEROnlineAppCollection OnlineAppCollectionFromModuleID2(int nModuleID, byte[] pBuffer);
    }
}
