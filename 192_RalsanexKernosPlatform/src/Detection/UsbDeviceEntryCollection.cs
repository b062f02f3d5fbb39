using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// USB devices in the order they were enumerated.
    /// </summary>
    [Serializable]
    public class UsbDeviceEntryCollection : Collection<UsbDeviceEntry>
    {
    }
}
