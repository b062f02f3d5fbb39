/*
 * Copies a module's short name, revision, serial number and calibration date out of a COM module
 * description into read-only fields. Optionally releases the COM object once copied. Calibration
 * date is kept raw and converted on each read.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// This object is just a copy of the original used to avoid memory/resource leaks.
	/// </summary>
	[Serializable]
	public class ModuleDescription : ICloneable, Interop.ComModuleDescription
	{
		public ModuleDescription(Interop.IModuleDescription objectToCopy)
			: this(objectToCopy, true)
		{
		}

		public ModuleDescription(Interop.IModuleDescription objectToCopy, bool releaseComObject)
		{
			moduleShortName = objectToCopy.ModuleShortName;
			revision = objectToCopy.Revision;
			serialNumber = objectToCopy.SerialNumber;
			calibrationDate = objectToCopy.CalibrationDate;

			// Loops until the wrapper's reference count reaches zero, so the copy is the only
			// remaining holder of the data.
			if (releaseComObject)
				while (Marshal.ReleaseComObject(objectToCopy) != 0);
		}

		public string ModuleShortName	// read-only
		{
			get
			{
				return moduleShortName;
			}
		}

		public string Revision		// read-only
		{
			get
			{
				return revision;
			}
		}

		public string SerialNumber	// read-only
		{
			get
			{
				return serialNumber;
			}
		}

		#region Unmanaged COM Interface Access
		/// <summary>
		/// The COM-facing view returns the stored value unconverted.
		/// </summary>
		object Interop.IModuleDescription.CalibrationDate
		{
			get
			{
				return calibrationDate;
			}
		}
		#endregion

		public DateTime CalibrationDate	// read-only
		{
			get
			{
				return Utility.ConvertComCurrencyToDateTime(calibrationDate);
			}
		}

		public object Clone()
		{
			// Passes false because releasing a managed object through Marshal.ReleaseComObject
			// throws.
			return new ModuleDescription(this, false);
		}

		private readonly string moduleShortName;
		private readonly string revision;
		private readonly string serialNumber;
		private readonly object calibrationDate;
	}
}
