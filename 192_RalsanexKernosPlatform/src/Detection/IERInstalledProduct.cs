/*
 * Declares the dual COM interface for an installed product: name, icon, version, paths,
 * identifier, and its app and module collections. Only the online app collection is typed; the
 * protection value, the other collections and the module lookup all come back as plain object,
 * which the caller has to cast.
 */
namespace Ralsanex.Kernos.Platform.Detection
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("7749D64F-A8BD-11D4-8560-00D0B7834D49"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IERInstalledProduct
    {
        [DispId(1)]
        string Name { get; }
        [DispId(2)]
        string Icon { get; }
        [DispId(3)]
        string Version { get; }
        [DispId(4)]
        object Protection { get; }
        [DispId(5)]
        IEROnlineAppCollection OnlineAppCollection { get; }
        [DispId(6)]
        object OfflineAppCollection { get; }
        [DispId(7)]
        object UtilityAppCollection { get; }
        [DispId(8)]
        object IntegratedAppCollection { get; }
        [DispId(9)]
        string LocalPath { get; }
        [DispId(10)]
        string ResourcePath { get; }
        [DispId(11)]
        string HelpPath { get; }
        /// <summary>
        /// The object returned here has to be cast by the caller to reach the module's members.
        /// </summary>
        [DispId(12)]
        object InstalledModuleFromID(int nModuleID, bool bKeep);
        [DispId(13)]
        int Identifier { get; }
        [DispId(14)]
        object InstalledModuleCollection { get; }
    }
}
