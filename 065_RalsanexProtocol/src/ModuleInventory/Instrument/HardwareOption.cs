/*
 * Makes a managed, read-only copy of a COM hardware option, holding its device name, device type
 * and device list, and can release the COM object afterwards. Clone builds a further copy from the
 * managed instance itself, which takes the ICloneable branch for the list and skips the release.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
    public class HardwareOption : ICloneable, ComHardwareOption
    {
        private readonly string deviceName;
        private readonly EDeviceType deviceType;
        private readonly IDeviceList deviceList;

        /// <summary>
        /// The single-argument form always releases the source.
        /// </summary>
        public HardwareOption(IHardwareOption objectToCopy) : this(objectToCopy, true) { }
        public HardwareOption(IHardwareOption objectToCopy, bool releaseComObject)
        {
            deviceName = objectToCopy.DeviceName;
            deviceType = objectToCopy.DeviceType;
            // A managed list (the source of a clone) is 0-based and copies itself. From a COM list,
            // SFP devices get their own list type. Every other device type uses the generic
            // DeviceList.
            if (objectToCopy.DeviceList is ICloneable)
            {
                deviceList = (IDeviceList)((ICloneable)objectToCopy.DeviceList).Clone();
            }
            else if (deviceType == EDeviceType.ESfpDevice)
            {
                deviceList = new SfpDeviceList(objectToCopy.DeviceList);
            }
            else
            {
                deviceList = new DeviceList(objectToCopy.DeviceList);
            }

            // Placed after all three fields are read, so the source is not touched after its
            // release.
            if (releaseComObject) while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(objectToCopy) != 0) { }
        }

        public string DeviceName
        {
            get { return this.deviceName; }
        }

        public EDeviceType DeviceType
        {
            get { return this.deviceType; }
        }

        public IDeviceList DeviceList
        {
            get { return this.deviceList; }
        }

        /// <summary>
        /// Passes false because this instance is a managed object, not a COM one.
        /// </summary>
        public object Clone()
        {
            return new HardwareOption(this, false);
        }
    }
}
