using System;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
	/// <summary>Conversion class for converting COM objects to CLR objects should not be used directly.</summary>
	public class ModuleDescription :
		System.ICloneable, ComModuleDescription
	{
		private readonly string moduleShortName;
		private readonly string revision;
		private readonly string serialNumber;
		private readonly object calibrationDate;

		/// <summary>
		/// Constructs an instance of the class <tt>ModuleDescription</tt> by copying the <tt>IModuleDescription</tt> object.
		/// </summary>
		/// <param name="objectToCopy">The IModuleDescription object to copy.</param>
		public ModuleDescription(IModuleDescription objectToCopy)
			: this(objectToCopy, true)
		{
		}

		/// <summary>
		/// Constructs an instance of the class <tt>ModuleDescription</tt> by copying the <tt>IModuleDescription</tt> object.
		/// </summary>
		/// <param name="objectToCopy">The IModuleDescription object to copy.</param>
		/// <param name="releaseComObject">true to release the COM-object; otherwise, false.</param>
		public ModuleDescription(IModuleDescription objectToCopy, bool releaseComObject)
		{
			// All fields are read before any release, because the COM object cannot be read once
			// released.
			moduleShortName = objectToCopy.ModuleShortName;
			revision = objectToCopy.Revision;
			serialNumber = objectToCopy.SerialNumber;
			calibrationDate = objectToCopy.CalibrationDate;
			// Clone passes false since its source is a CLR copy, not a COM object, and must not be
			// released.
			if (releaseComObject)
			{
                // Repeats until ReleaseComObject reports zero remaining references.
                do
                {
                } while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(objectToCopy) != 0);
			}
		}

		/// <summary>
		/// Gets the short name of the module description.
		/// </summary>
		public string ModuleShortName
		{
			get
			{
				return moduleShortName;
			}
		}

		/// <summary>
		/// Gets the revision of the module description.
		/// </summary>
		public string Revision
		{
			get
			{
				return revision;
			}
		}

		/// <summary>
		/// Gets the serial number of the module description.
		/// </summary>
		public string SerialNumber
		{
			get
			{
				return serialNumber;
			}
		}

		/// <summary>
		/// The explicit COM member returns the converted DateTime boxed as object, not the raw
		/// stored value.
		/// </summary>
		object IModuleDescription.CalibrationDate
		{
			get
			{
				return this.CalibrationDate;
			}
		}

		/// <summary>
		/// Gets the calibration date of the module description.
		/// </summary>
		public DateTime CalibrationDate
		{
			get
			{
				// Conversion happens on each read; the stored value stays in its COM form.
				return Utility.ConvertComCurrencyToDateTime(calibrationDate);
			}
		}

		/// <summary>
		/// Gets the copy of the module description.
		/// </summary>
		/// <returns>A new copy of the IModuleDescription.</returns>
		public object Clone()
		{
			return new ModuleDescription(this, false);
		}
	}
}
