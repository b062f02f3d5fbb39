/*
 * Module bus over serial ports: detection adds a DetectedModule for each port name the system
 * reports, built from its parsed Address with null as the second argument. EEPROM access, status,
 * unit catalog and connection state are not supported, returning false, null or doing nothing, and
 * the module list version is the constant 1.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.ComponentModel;
using Ralsanex.Kernos.IO.Serial;

namespace Ralsanex.Kernos.Platform.Detection
{
	internal class SerialPortModuleBus : IModuleBus
	{
		public void DetectAllModules(List<DetectedModule> detectedModuleList)
		{
			if (detectedModuleList == null)
			{
				throw new ArgumentNullException("detectedModuleList");
			}

			// A Win32Exception in the loop ends detection quietly; modules added before it stay in
			// the caller's list.
			try
			{
				foreach(string serialPortName in SerialPort.GetPortNames())
				{
					Address serialPortAddress = Address.Parse(serialPortName);
					detectedModuleList.Add(new DetectedModule(serialPortAddress, null));
				}
			}
			catch(Win32Exception)
			{
			}
		}

		public object ParseAddress(string address)
		{
			object serialPortAddress = Address.Parse(address);
			return serialPortAddress;
		}

		public DetectedModule DetectModuleFromAddress(string address)
		{
			object serialPortAddress = Address.Parse(address);

			// Returns null when Address.Parse yields null for the given string.
			if (serialPortAddress != null)
			{
				return new DetectedModule(serialPortAddress, null);
			}

			return null;
		}

		public void SetConnected(bool value)
		{
		}

		public int GetModuleListVersion()
		{
			return 1;
		}

		public ModuleStatus? GetModuleStatus(object moduleAddress)
		{
			return null;
		}

		public UnitManifestCollection GetUnitCatalog()
		{
			return null;
		}

		public bool ReadModuleEeprom(object Address, out object EepromData)
		{
			EepromData = null;
			return false;
		}

		public bool WriteModuleEeprom(object Address, object EepromData)
		{
			return false;
		}
	}
}
