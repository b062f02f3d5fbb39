/*
 * Declares the dual COM interface for an installed module: identifier, owning product, names,
 * components and URLs, each bound to a fixed dispatch id.
 */
namespace Ralsanex.Kernos.Platform.Detection
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The interface id and DispIds must match the COM server's definition for calls to reach the
    /// right members.
    /// </summary>
    [Guid("7749D651-A8BD-11D4-8560-00D0B7834D49"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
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
}
