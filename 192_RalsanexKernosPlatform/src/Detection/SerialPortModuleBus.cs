using System;
using System.Collections.Generic;
using Ralsanex.Kernos.IO.Serial;
using SerialModuleAddress = Ralsanex.Kernos.IO.Serial.Address;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Module bus over serial ports; every port name reported by the system is treated as a
    /// possible module.
    /// </summary>
    internal class SerialPortModuleBus : IModuleBus
    {
        #region Detection control

        public void DetectAllModules(List<DetectedModule> detectedModuleList)
        {
            if (detectedModuleList == null)
            {
                throw new ArgumentNullException("detectedModuleList");
            }
            try
            {
                // A system error while listing ports leaves the list with whatever was added
                // before the failure.
                foreach (string portName in System.IO.Ports.SerialPort.GetPortNames())
                {
                    SerialModuleAddress moduleAddress = SerialModuleAddress.Parse(portName);
                    detectedModuleList.Add(new DetectedModule(moduleAddress, null));
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // NoOp
            }
        }

        public object ParseAddress(string address)
        {
            return SerialModuleAddress.Parse(address);
        }

        public DetectedModule DetectModuleFromAddress(string address)
        {
            object moduleAddress = SerialModuleAddress.Parse(address);
            if (moduleAddress != null)
            {
                return new DetectedModule(moduleAddress, null);
            }

            return null;
        }
        #endregion

        public void SetConnected(bool value)
        {
            // no need to connect to a serial port or COM port, Virtual Com port are opened when detection occurs
            // Physical ports are opened on request
        }

        #region Module online warning

        public int GetModuleListVersion()
        {
            // A constant version, so this bus's module list is never reported as changed through
            // this number.
            return unchecked((int)1);
        }

        public ModuleStatus? GetModuleStatus(object moduleAddress)
        {
            // Not defined, so consider modules not online (no parts removed by accident)
            return null;
        }

        // The Board Manifest does not provide this level of detail
        public UnitManifestCollection GetUnitCatalog()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Identification memory is not supported on serial ports, so reads always fail with null
        /// data.
        /// </summary>
        public bool ReadModuleEeprom(object Address, out object EepromData)
        {
            EepromData = null;
            return false;
        }

        /// <summary>
        /// Writes are never performed on serial ports.
        /// </summary>
        public bool WriteModuleEeprom(object Address, object EepromData)
        {
            return false;
        }
    }
}
