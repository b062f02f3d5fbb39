/*
 * Copies a hardware option's name, device type and device list into a managed object, by default
 * releasing the source COM wrapper afterwards, and hands the list out wrapped by device type.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Summary description for HardwareOption.
	/// </summary>
    [Serializable]
    public class HardwareOption : ICloneable, ComHardwareOption, IHardwareOption
    {
        private readonly string deviceName;
        private readonly EDeviceType deviceType;
        private readonly IDeviceList deviceList ;


        /// <summary>
        /// Copies and then releases the source, so callers must not use objectToCopy afterwards.
        /// </summary>
        public HardwareOption(IHardwareOption objectToCopy)
            : this(objectToCopy, true)
        {
        }

        public HardwareOption(IHardwareOption objectToCopy, bool releaseComObject)
        {
            deviceName = objectToCopy.DeviceName;
            deviceType = objectToCopy.DeviceType;
            deviceList = objectToCopy.DeviceList;
            // Loops until ReleaseComObject returns a zero reference count, dropping every
            // reference the wrapper holds.
            if(releaseComObject)
                while (Marshal.ReleaseComObject(objectToCopy) != 0);
        }
     

        #region IHardwareOption

        public string DeviceName
        {
            get { return deviceName; }
        }

        public EDeviceType DeviceType
        {
            get { return deviceType; }
        }

        public IDeviceList DeviceList
        {
            get
            {
                // Each read builds a new wrapper around the same stored list.
                if (deviceType == EDeviceType.ESfpDevice)
                    return new SfpDeviceList(deviceList);
                else
                    return new DeviceList(deviceList);
            }
        }

        public object Clone()
        {
            // Passes false because this is a managed object, not a COM wrapper.
            return new HardwareOption(this, false);
        }
        #endregion
    }
}
