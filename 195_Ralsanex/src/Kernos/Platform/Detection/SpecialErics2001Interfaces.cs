/*
 * Declares COM interfaces by GUID and dispatch ID so managed code can reach an installed product,
 * its modules, their components and its online apps through dual or dispatch-only objects. A
 * product leads to its online app collection, each app points back to its product, and each module
 * exposes its product and a component collection. Both collections share one shape: a Count, an
 * Item at the default dispatch ID, and an enumerator. A second module interface and a query
 * interface add members reached by dispatch ID.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Platform.Detection
{
    [Guid("7472F86B-A995-11d4-8560-00D0B7834D49"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IERComponent
    {
        [DispId(1)]
        string Name { get; }
    }

    [Guid("7472F867-A995-11d4-8560-00D0B7834D49"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IERComponentCollection
    {
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// DispId 0 makes Item the default member, so a late-bound caller can index the collection
        /// directly.
        /// </summary>
        [DispId(0)]
        IERComponent Item(int nItem);

        /// <summary>
        /// DispId -4 is the standard enumerator ID; the getter hands back the enumerator as a raw
        /// IUnknown, which the caller queries for IEnumVARIANT.
        /// </summary>
        [DispId(-4)]
        System.Object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
    }

    [Guid("0A545E00-A8E7-11d4-8560-00D0B7834D49"),
     InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IERInstalledModulePhysicalModel
    {
        [DispId(1)]
        string HorizontalImage { get; }

        [DispId(2)]
        string VerticalImage { get; }

        [DispId(3)]
        int NumberOfSlot { get; }

        [DispId(4)]
        int ConnectorSlot { get; }
    }

    [Guid("7749D651-A8BD-11d4-8560-00D0B7834D49"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IERInstalledModule
    {
        [DispId(1)]
        int Identifier { get; }

        [DispId(2)]
        IERInstalledProduct Product { get; }

        [DispId(3)]
        string LongName { get; }

        [DispId(4)]
        string ShortName { get; }

        [DispId(5)]
        IERComponentCollection ComponentCollection { get; }

        [DispId(6)]
        string CmdLineUrl { get; }

        [DispId(7)]
        string HelpUrl { get; }
    }


    [   Guid("7749D653-A8BD-11d4-8560-00D0B7834D49"),
        InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IEROnlineAppCollection
    {
        [DispId(1)]
        int Count { get; }

        [DispId(0)]
        IERBasicApp Item(int nItem);

        [DispId(-4)]
        System.Object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
    }

    [Guid("7749D64F-A8BD-11d4-8560-00D0B7834D49"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IERInstalledProduct
    {
        [DispId(1)]
        string Name { get; }

        [DispId(2)]
        string Icon { get; }

        [DispId(3)]
        string Version { get; }

        /// <summary>
        /// Properties typed Object stay late-bound here, so callers cast them or read them through
        /// dispatch calls.
        /// </summary>
        [DispId(4)]
        System.Object Protection { get; }

        [DispId(5)]
        IEROnlineAppCollection OnlineAppCollection { get; }

        [DispId(6)]
        System.Object OfflineAppCollection { get; }

        [DispId(7)]
        System.Object UtilityAppCollection { get; }

        [DispId(8)]
        System.Object IntegratedAppCollection { get; }

        [DispId(9)]
        string LocalPath { get; }

        [DispId(10)]
        string ResourcePath { get; }

        [DispId(11)]
        string HelpPath { get; }

        /// <summary>
        /// Returns Object, so the caller picks the interface to cast the result to.
        /// </summary>
        [DispId(12)]
        System.Object InstalledModuleFromID(int nModuleID, bool bKeep);

        [DispId(13)]
        int Identifier { get; }

        [DispId(14)]
        System.Object InstalledModuleCollection { get; }
    }

    [Guid("05D8E0A0-A8EA-11d4-8560-00D0B7834D49"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IERBasicApp
    {
        [DispId(1)]
        IERInstalledProduct Product { get; }

        [DispId(2)]
        string Name { get; }

        [DispId(3)]
        string ExecutableFile { get; }

        [DispId(4)]
        string Parameters { get; }

        [DispId(5)]
        bool NewApp { get; }

        [DispId(6)]
        string Icon { get; }

        [DispId(7)]
        string Version { get; }

        [DispId(8)]
        string ProxyClassId { get; }

        [DispId(9)]
        int Identifier { get; }

        [DispId(10)]
        bool Visibility { get; }

        [DispId(11)]
        bool SingleInstance { get; }
    }

    /// <summary>
    /// Dispatch-only, so calls resolve by dispatch ID; its IDs 8 to 11 continue after the base
    /// interface's 1 to 7.
    /// </summary>
    [Guid("7695124E-F707-458F-B545-AE3EE7EC61E8"),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface IERInstalledModule2 : IERInstalledModule
    {
        [DispId(8)]
        int DefaultOnlineAppIdentifier { get; }

        [DispId(9)]
        bool Simulable { get; }

        [DispId(10)]
        string DefaultOnlineAppName { get; }

        [DispId(11)]
        int InstrumentRemoteServer { get; }
    }

    [Guid("CE3B5110-776D-4D68-A5F9-909C7C755E96"),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface IERInstalledProductQuery3
    {
        /// <summary>
        /// Unlike InstalledModuleFromID, this takes a byte buffer and returns the module through an
        /// out parameter typed IERInstalledModule rather than as Object.
        /// </summary>
        [DispId(12)]
        void InstalledModuleFromID2(
            int nModuleID,
            byte[] pBuffer,
            bool bKeep,
            out IERInstalledModule module);

        /// <summary>
        /// Returns the online app collection for a module ID directly, taking the same ID and
        /// buffer pair as InstalledModuleFromID2.
        /// </summary>
        [DispId(13)]
        IEROnlineAppCollection OnlineAppCollectionFromModuleID2(
            int nModuleID,
            byte[] pBuffer);
    }


}
