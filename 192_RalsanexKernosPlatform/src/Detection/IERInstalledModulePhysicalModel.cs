/*
 * Declares a dual COM interface for a module's physical layout: horizontal and vertical image
 * strings and two slot numbers, each read by dispatch id.
 */
namespace Ralsanex.Kernos.Platform.Detection
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("0A545E00-A8E7-11D4-8560-00D0B7834D49"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IERInstalledModulePhysicalModel
    {
        [DispId(1)] string HorizontalImage { get; }
        [DispId(2)] string VerticalImage { get; }
        [DispId(3)] int NumberOfSlot { get; }
        [DispId(4)] int ConnectorSlot { get; }
    }
}
