/*
 * Backs an inventory page with sixteen display elements: eleven describe an SFP port device, four
 * describe the module, and one gives the instrument software version. The constructor builds the
 * elements, and then the optional configuration loader runs. LoadStrings sets their labels, and
 * OnInitialize gives each element a display-state callback and a value callback. OnConnect passes
 * the inventory instance and LoadModuleInventory to RegisterWrapperInstance. LoadModuleInventory
 * picks up to two SFP devices from the first hardware option, and SetPageType chooses which of
 * them the SFP elements show. The module revision, the calibration date and the software values
 * are read again from GetModuleInventoryClone on every callback.
 */
using System;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.ModuleInventory.Presentation
{
	public class ModuleInventoryPageModel : InstrumentPageModel<IModuleInventoryStringLoader, IModuleInventoryInterfaceLoader>
	{        
		private readonly ValueModelElement<string> m_connectorType;
		private readonly ValueModelElement<string> m_deviceName;
		private readonly ValueModelElement<string> m_mode;
		private readonly DateTimeModelElement m_moduleCalibrationDate;
		private readonly ValueModelElement<string> m_moduleRevision;
		private readonly ValueModelElement<string> m_moduleSerial;
		private readonly ValueModelElement<string> m_moduleShortName;
		private readonly ValueModelElement<string> m_partNumber;
		private readonly ValueModelElement<string> m_port;
		private readonly ValueModelElement<string> m_revisionNumber;
		private readonly ValueModelElement<string> m_serialNumber;
		private readonly ValueModelElement<string> m_softwareProductVersion;
		private readonly ValueModelElement<string> m_speed;
		private readonly ValueModelElement<string> m_type;
		private readonly ValueModelElement<string> m_vendorName;
		private readonly ValueModelElement<string> m_wavelength;

		/// <summary>
		/// The SFP elements show m_sfpDevice. m_sfpDevice1 and m_sfpDevice2 hold the devices that
		/// LoadModuleInventory found for port 1 and port 2, and either of them can be null.
		/// </summary>
		private ISfpDevice m_sfpDevice;
		private ISfpDevice m_sfpDevice1;
		private ISfpDevice m_sfpDevice2;

		/// <summary>
		/// moduleManifest must not be null, because GetModuleShortName and GetModuleSerial
		/// dereference ModuleManifest with no check. configurationLoader may be null.
		/// LoadConfiguration runs last, once every element and ModuleManifest exist, so a loader
		/// can reach any of them.
		/// </summary>
		public ModuleInventoryPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IModuleInventoryStringLoader stringLoader, IConfigurationLoader<ModuleInventoryPageModel, ProtocolInstrument> configurationLoader, IModuleInventoryInterfaceLoader interfaceLoader, IProtocolModuleManifest moduleManifest)
			: base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
		{
			Guard.ThrowIfParamNull(moduleManifest, "moduleManifest");

			// Every element gets the same arguments: true, and the m_cloneAccessKey inherited from
			// the base class.
			m_port = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_deviceName = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_partNumber = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_serialNumber = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_revisionNumber = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_vendorName = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_connectorType = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_speed = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_type = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_wavelength = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_mode = new ValueModelElement<string>(true, m_cloneAccessKey);

			m_moduleShortName = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_moduleRevision = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_moduleSerial = new ValueModelElement<string>(true, m_cloneAccessKey);
			// The calibration date uses a DateTimeModelElement, which ModuleCalibrationDateTyped
			// exposes as IValueModelElement<DateTime>; every other element holds a string.
			m_moduleCalibrationDate = new DateTimeModelElement(true, m_cloneAccessKey);
			m_softwareProductVersion = new ValueModelElement<string>(true, m_cloneAccessKey);

			ModuleManifest = moduleManifest;

			if (configurationLoader != null)
			{
				configurationLoader.LoadConfiguration(this);
			}
		}

		/// <summary>
		/// The setter is public. Replacing the manifest changes what the short-name and serial
		/// getters return from then on.
		/// </summary>
		public IProtocolModuleManifest ModuleManifest { get; set; }

		public IValueModelElement<string> Port
		{
			get { return m_port; }
		}

		public IValueModelElement<string> DeviceName
		{
			get { return m_deviceName; }
		}

		public IValueModelElement<string> PartNumber
		{
			get { return m_partNumber; }
		}

		public IValueModelElement<string> SerialNumber
		{
			get { return m_serialNumber; }
		}

		public IValueModelElement<string> RevisionNumber
		{
			get { return m_revisionNumber; }
		}

		public IValueModelElement<string> VendorName
		{
			get { return m_vendorName; }
		}

		public IValueModelElement<string> ConnectorType
		{
			get { return m_connectorType; }
		}

		public IValueModelElement<string> Speed
		{
			get { return m_speed; }
		}
		
		public IValueModelElement<string> Type
		{
			get { return m_type; }
		}

		public IValueModelElement<string> Wavelength
		{
			get { return m_wavelength; }
		}

		public IValueModelElement<string> Mode
		{
			get { return m_mode; }
		}

		public IValueModelElement<string> ModuleShortName
		{
			get { return m_moduleShortName; }
		}

		public IValueModelElement<string> ModuleRevision
		{
			get { return m_moduleRevision; }
		}

		public IValueModelElement<string> ModuleSerial
		{
			get { return m_moduleSerial; }
		}

		public IValueModelElement<DateTime> ModuleCalibrationDateTyped
		{
			get { return m_moduleCalibrationDate; }
		}

		public IValueModelElement<string> SoftwareProductVersion
		{
			get { return m_softwareProductVersion; }
		}

		protected override void LoadStrings()
		{
			base.LoadStrings();

			// Some labels are shared. Device name and module short name both use ModuleId, the SFP
			// serial and the module serial both use SerialNumber, and the SFP revision and the
			// module revision both use RevisionNumber.
			m_port.SetLabel(StringLoader.PortId);
			m_deviceName.SetLabel(StringLoader.ModuleId);
			m_partNumber.SetLabel(StringLoader.PartNumber);
			m_serialNumber.SetLabel(StringLoader.SerialNumber);
			m_revisionNumber.SetLabel(StringLoader.RevisionNumber);
			m_vendorName.SetLabel(StringLoader.VendorName);
			m_connectorType.SetLabel(StringLoader.ConnectorType);
			m_speed.SetLabel(StringLoader.Speed);
			m_type.SetLabel(StringLoader.Type);
			m_wavelength.SetLabel(StringLoader.Wavelength);
			m_mode.SetLabel(StringLoader.Mode);
			m_moduleShortName.SetLabel(StringLoader.ModuleId);
			m_moduleSerial.SetLabel(StringLoader.SerialNumber);
			m_moduleRevision.SetLabel(StringLoader.RevisionNumber);
			m_moduleCalibrationDate.SetLabel(StringLoader.CalibrationDate);
			m_softwareProductVersion.SetLabel(StringLoader.SoftwareProductVersion);
		}

		/// <summary>
		/// Only the first hardware option is examined, and only when its DeviceType is ESfpDevice.
		/// Example: a DeviceList of 2 devices fills both ports. A list of 1 device, or of 3 or
		/// more, puts element 0 on port 1 only. Any other hardware option leaves both ports null.
		/// m_sfpDevice is not changed here, so it keeps the old selection until SetPageType runs
		/// again.
		/// </summary>
		private void LoadModuleInventory()
		{
			var moduleInventory = GetModuleInventoryClone();

			// Both ports are cleared first, so a later inventory with fewer devices does not keep
			// a device from an earlier load.
			m_sfpDevice1 = null;
			m_sfpDevice2 = null;

			if (moduleInventory != null && moduleInventory.HardwareOptionList.Count > 0)
			{
				var hardwareOption = (IHardwareOption)moduleInventory.HardwareOptionList[0];
				if (hardwareOption != null && hardwareOption.DeviceType == EDeviceType.ESfpDevice)
				{
					if (hardwareOption.DeviceList.Count == 2)
					{
						m_sfpDevice1 = (ISfpDevice)hardwareOption.DeviceList[0];
						m_sfpDevice2 = (ISfpDevice)hardwareOption.DeviceList[1];
					}
					else if (hardwareOption.DeviceList.Count > 0)
					{
						// An empty DeviceList leaves both ports null.
						m_sfpDevice1 = (ISfpDevice)hardwareOption.DeviceList[0];
					}
				}
			}
		}

		/// <summary>
		/// Uses the clone that GetCloneForWrapper returns for the live instance, and falls back to
		/// the live ModuleInventoryInstance when that clone is null.
		/// </summary>
		private IModuleInventory GetModuleInventoryClone()
		{
			var clone = GetCloneForWrapper<IModuleInventory>(InterfaceLoader.ModuleInventoryInstance);
			return clone ?? InterfaceLoader.ModuleInventoryInstance;
		}

		/// <summary>
		/// SfpPort1 selects m_sfpDevice1 and SfpPort2 selects m_sfpDevice2. Any other value selects
		/// nothing, so the SFP elements become Unapplicable and show empty strings. The choice
		/// reads the fields that LoadModuleInventory filled, so it finds a device only after that
		/// method has run.
		/// </summary>
		public void SetPageType(ESfpPageType sfpPageType)
		{
			m_sfpDevice = null;

			switch (sfpPageType)
			{
				case ESfpPageType.SfpPort1:
					m_sfpDevice = m_sfpDevice1;
					break;
				case ESfpPageType.SfpPort2:
					m_sfpDevice = m_sfpDevice2;
					break;
			}
		}

		/// <summary>
		/// The base initialization runs first. The eleven SFP elements share
		/// GetSfpDeviceDisplayState, the four module elements share
		/// GetModuleDescriptionDisplayState, and the software version uses GetSoftwareDisplayState.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			//  Port
			m_port.DisplayStateCallback = GetSfpDeviceDisplayState;
			m_port.ValueGetterCallback = GetPortID;

			//  DeviceName
			m_deviceName.DisplayStateCallback = GetSfpDeviceDisplayState;
			m_deviceName.ValueGetterCallback = GetDeviceName;

			//  PartNumber
			m_partNumber.DisplayStateCallback = GetSfpDeviceDisplayState;
			m_partNumber.ValueGetterCallback = GetPartNumber;

			//  SerialNumber
			m_serialNumber.DisplayStateCallback = GetSfpDeviceDisplayState;
			m_serialNumber.ValueGetterCallback = GetSerialNumber;

			//  Revision
			m_revisionNumber.DisplayStateCallback = GetSfpDeviceDisplayState;
			m_revisionNumber.ValueGetterCallback = GetRevisionNumber;

			//  Vendor
			m_vendorName.DisplayStateCallback = GetSfpDeviceDisplayState;
			m_vendorName.ValueGetterCallback = GetVendorName;

			//  ConnectorType
			m_connectorType.DisplayStateCallback = GetSfpDeviceDisplayState;
			m_connectorType.ValueGetterCallback = GetConnectorType;

			//  Speed
			m_speed.DisplayStateCallback = GetSfpDeviceDisplayState;
			m_speed.ValueGetterCallback = GetSpeed;

			//  ReachType
			m_type.DisplayStateCallback = GetSfpDeviceDisplayState;
			m_type.ValueGetterCallback = GetReachType;

			//  Wavelength
			m_wavelength.DisplayStateCallback = GetSfpDeviceDisplayState;
			m_wavelength.ValueGetterCallback = GetWavelength;

			//  Mode
			m_mode.DisplayStateCallback = GetSfpDeviceDisplayState;
			m_mode.ValueGetterCallback = GetMode;

			//  ModuleShortName
			m_moduleShortName.DisplayStateCallback = GetModuleDescriptionDisplayState;
			m_moduleShortName.ValueGetterCallback = GetModuleShortName;

			//  ModuleSerial
			m_moduleSerial.DisplayStateCallback = GetModuleDescriptionDisplayState;
			m_moduleSerial.ValueGetterCallback = GetModuleSerial;

			//  ModuleRevision
			m_moduleRevision.DisplayStateCallback = GetModuleDescriptionDisplayState;
			m_moduleRevision.ValueGetterCallback = GetModuleRevision;

			//  ModuleCalibrationDate
			m_moduleCalibrationDate.DisplayStateCallback = GetModuleDescriptionDisplayState;
			m_moduleCalibrationDate.ValueGetterCallback = GetModuleCalibrationDate;

			//  SoftwareProductVersion
			m_softwareProductVersion.DisplayStateCallback = GetSoftwareDisplayState;
			m_softwareProductVersion.ValueGetterCallback = GetSoftwareVersion;
		}

		protected override void OnConnect()
		{
			base.OnConnect();
			// GetModuleInventoryClone later asks for the clone of this same instance.
			RegisterWrapperInstance(InterfaceLoader.ModuleInventoryInstance, LoadModuleInventory);
		}

		/// <summary>
		/// Gives Editable whenever a port device is selected, and Unapplicable otherwise.
		/// </summary>
		private DisplayState GetSfpDeviceDisplayState()
		{
			if (m_sfpDevice == null)
			{
				return DisplayState.Unapplicable;
			}
			return DisplayState.Editable;
		}

        /// <summary>
        /// Each SFP getter from here through GetMode returns one property of the selected device,
        /// or string.Empty when no device is selected.
        /// </summary>
        private string GetPortID()
        {
            if (m_sfpDevice != null)
            {
                return m_sfpDevice.PortNumber;
            }

            return string.Empty;
        }

        private string GetDeviceName()
		{
			if (m_sfpDevice != null)
			{
				return m_sfpDevice.DeviceName;
			}

			return string.Empty;
		}

		private string GetPartNumber()
		{
			if (m_sfpDevice != null)
			{
				return m_sfpDevice.PartNumber;
			}

			return string.Empty;
		}

		private string GetSerialNumber()
		{
			if (m_sfpDevice != null)
			{
				return m_sfpDevice.SerialNumber;
			}

			return string.Empty;
		}

		private string GetRevisionNumber()
		{
			if (m_sfpDevice != null)
			{
				return m_sfpDevice.Revision;
			}

			return string.Empty;
		}

		private string GetVendorName()
		{
			if (m_sfpDevice != null)
			{
				return m_sfpDevice.Vendor;
			}

			return string.Empty;
		}

		private string GetConnectorType()
		{
			if (m_sfpDevice != null)
			{
				return m_sfpDevice.ConnectorType;
			}

			return string.Empty;
		}

		private string GetSpeed()
		{
			if (m_sfpDevice != null)
			{
				return m_sfpDevice.Speed;
			}

			return string.Empty;
		}

		private string GetReachType()
		{
			if (m_sfpDevice != null)
			{
				return m_sfpDevice.ReachType;
			}

			return string.Empty;
		}

		private string GetWavelength()
		{
			if (m_sfpDevice != null)
			{
				return m_sfpDevice.Wavelength;
			}

			return string.Empty;
		}

		private string GetMode()
		{
			if (m_sfpDevice != null)
			{
				return m_sfpDevice.FiberMode;
			}

			return string.Empty;
		}

		/// <summary>
		/// Reads a fresh clone on each call. A null or empty ModuleDescriptionList makes all four
		/// module elements Unapplicable.
		/// </summary>
		private DisplayState GetModuleDescriptionDisplayState()
		{
			var moduleDescriptionList = GetModuleInventoryClone().ModuleDescriptionList;

			if (moduleDescriptionList != null && moduleDescriptionList.Count > 0)
			{
				return DisplayState.Editable;
			}
			return DisplayState.Unapplicable;			
		}

		/// <summary>
		/// Returns ModelName. A null name becomes string.Empty, and an empty name stays empty.
		/// </summary>
		private string GetModuleShortName()
		{
			return !string.IsNullOrEmpty(ModuleManifest.ModelName) ?
				ModuleManifest.ModelName : string.Empty;
		}

		private string GetModuleRevision()
		{
			var moduleDescriptionList = GetModuleInventoryClone().ModuleDescriptionList;
			if (moduleDescriptionList != null && moduleDescriptionList.Count > 0)
			{
				// Only the first module description is used, even when there are more.
				return ((IModuleDescription)moduleDescriptionList[0]).Revision;
			}
			return string.Empty;
		}

		private string GetModuleSerial()
		{
			return !string.IsNullOrEmpty(ModuleManifest.SerialNumber) ?
				ModuleManifest.SerialNumber : string.Empty;
		}

		/// <summary>
		/// Returns the first description's CalibrationDate cast to DateTime. When there is no
		/// description it returns default(DateTime), which is DateTime.MinValue.
		/// </summary>
		private DateTime GetModuleCalibrationDate()
		{
			var moduleDescriptionList = GetModuleInventoryClone().ModuleDescriptionList;
			if (moduleDescriptionList != null && moduleDescriptionList.Count > 0)
			{
				return (DateTime)((IModuleDescription)moduleDescriptionList[0]).CalibrationDate;
			}
			return new DateTime();
		}

		/// <summary>
		/// The software element is shown only when the clone's SoftwarePackageList exists and has
		/// at least one entry.
		/// </summary>
		private DisplayState GetSoftwareDisplayState()
		{
			var softwarePackagelist = GetModuleInventoryClone().SoftwarePackageList;
			if (softwarePackagelist != null && softwarePackagelist.Count > 0)
			{
				return DisplayState.Editable;
			}
			return DisplayState.Unapplicable;    
		}

		/// <summary>
		/// Scans the packages in list order and returns the Version of the first one whose Name
		/// equals "Instrument". The == comparison is ordinal and case-sensitive. The result is
		/// string.Empty when nothing matches or the list is null or empty.
		/// </summary>
		private string GetSoftwareVersion()
		{
			var softwarePackagelist = GetModuleInventoryClone().SoftwarePackageList;
			if (softwarePackagelist != null && softwarePackagelist.Count > 0)
			{
				foreach (ISoftwarePackage item in softwarePackagelist)
				{
					if (item.Name == "Instrument")
					{
						return item.Version;
					}
				}
			}
			return string.Empty;			
		}
	}
}
