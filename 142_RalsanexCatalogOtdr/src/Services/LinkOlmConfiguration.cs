using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using OtdrInstrumentSettingsValidator = Ralsanex.Otdr.Instrument.SettingsValidator;

namespace Ralsanex.Catalog.Otdr.Services
{
	using Otdr = Ralsanex.Otdr;

	/// <summary>
	/// Link measurement settings: port, fiber code, wavelengths, channel filter and fiber
	/// characteristics. The cache fields are not serialized and start empty after loading.
	/// </summary>
	[Serializable]
	public class LinkOlmConfiguration
	{
		private Unit distanceUnit;
		private bool showFiberSections;

		private LinkOlmConfiguration.Port selectedPort = Port.SM;
		private FiberCode selectedFiberCode = FiberCode.SingleMode;
		private double[] selectedWavelengths;

		private double physicalFiberCharacteristicsWavelength;
		private Otdr.PhysicalFiberCharacteristicsCollection physicalFiberCharacteristics;

		private Otdr.ChannelsFilterType selectedChannelsFilterType;

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkOlmConfiguration"/> class.
		/// </summary>
		public LinkOlmConfiguration()
		{
			physicalFiberCharacteristics = new Otdr.PhysicalFiberCharacteristicsCollection();
		}


		/// <summary>
		/// Cache for GetPhysicalFiberCharacteristicsForWavelength, keyed on the wavelength and the
		/// fiber code.
		/// </summary>
		[NonSerialized]
		private double lastWavelength = 0;
		[NonSerialized]
		private FiberCode lastFiberCode;
		[NonSerialized]
		private Otdr.PhysicalFiberCharacteristicsCollection lastPhysicalFiberCharacteristicsCollection = null;

		/// <summary>
		/// A Unit value that represents the measurement unit to use for distances.
		/// </summary>
		[System.CLSCompliant(false)]
		public Unit DistanceUnit
		{
			get { return distanceUnit; }
			set { distanceUnit = value; }
		}

		/// <summary>
		/// A Boolean value that represents fiber type are known to show fiber sections or not.
		/// </summary>
		public bool ShowFiberSections
		{
			get { return showFiberSections; }
			set { showFiberSections = value; }
		}

		/// <summary>
		/// A Hardware.Port value that represents the selected port.
		/// </summary>
		public Port SelectedPort
		{
			get { return selectedPort; }
			set { selectedPort = value; }
		}


		public enum Port
		{
			SM,
			SMLive,
			MM,
			SMPlusSMLive,
			Unknown = 99
		}

		/// <summary>
		/// A FiberCode value that represents the fiber code of the tested module.
		/// </summary>
		public FiberCode SelectedFiberCode
		{
			get { return selectedFiberCode; }
			set { selectedFiberCode = value; }
		}

		/// <summary>
		/// An array of Double (double[] type) that represents the wavelengths used for testing.
		/// </summary>
		public double[] SelectedWavelengths
		{
			get { return selectedWavelengths; }
			set { selectedWavelengths = value; }
		}

		/// <summary>
		/// A Double value that represents the wavelength used for physical fiber characteristics.
		/// </summary>
		public double PhysicalFiberCharacteristicsWavelength
		{
			get { return physicalFiberCharacteristicsWavelength; }
			set
			{
				physicalFiberCharacteristicsWavelength = value;
				lastPhysicalFiberCharacteristicsCollection = null;
			}
		}

		/// <summary>
		/// A Otdr.PhysicalFiberCharacteristicsCollection value that represents the physical fiber characteristics.
		/// </summary>
		public Otdr.PhysicalFiberCharacteristicsCollection PhysicalFiberCharacteristics
		{
			get { return physicalFiberCharacteristics; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				physicalFiberCharacteristics = value;
				lastPhysicalFiberCharacteristicsCollection = null;
			}
		}

		public Otdr.ChannelsFilterType SelectedChannelsFilterType
		{
			get { return selectedChannelsFilterType; }
			set
			{
				selectedChannelsFilterType = value;
			}
		}

		/// <summary>
		/// Gets the physical fiber characteristics for wavelength.
		/// </summary>
		/// <param name="wavelength">The wavelength.</param>
		/// <param name="fiberCode">The fiber code.</param>
		/// <returns>A list of physical fiber characteristics for a specific wavelength.</returns>
		public Otdr.PhysicalFiberCharacteristicsCollection GetPhysicalFiberCharacteristicsForWavelength(double wavelength, FiberCode fiberCode)
		{
			if (lastPhysicalFiberCharacteristicsCollection != null
				&& lastWavelength == wavelength
				&& lastFiberCode == fiberCode
				)
				return lastPhysicalFiberCharacteristicsCollection;

			Otdr.PhysicalFiberCharacteristicsCollection result = new Otdr.PhysicalFiberCharacteristicsCollection();

			if (physicalFiberCharacteristicsWavelength != 0)
			{
				Otdr.PhysicalFiberCharacteristics pfcUsed = new Otdr.PhysicalFiberCharacteristics(physicalFiberCharacteristicsWavelength, fiberCode);
				Otdr.PhysicalFiberCharacteristics pfcWanted = new Otdr.PhysicalFiberCharacteristics(wavelength, fiberCode);
				foreach (Otdr.PhysicalFiberCharacteristics pfc in PhysicalFiberCharacteristics)
				{
					double iorRatio = (pfc.Ior / pfcUsed.Ior); // Multiply!
					double rbsRatio = (pfc.Rbs / pfcUsed.Rbs); // Multiply!
					// Works on a clone, so the stored sections keep their values at the reference
					// wavelength.
					Otdr.PhysicalFiberCharacteristics temp = (Otdr.PhysicalFiberCharacteristics)pfc.Clone();
					temp.Ior = iorRatio * pfcWanted.Ior;
					temp.Rbs = rbsRatio * pfcWanted.Rbs;
					result.Add(temp);
				}
			}

			if (result.Count == 0)
			{
				result.Add(new Otdr.PhysicalFiberCharacteristics(wavelength, fiberCode));
			}

			lastWavelength = wavelength;
			lastFiberCode = fiberCode;
			lastPhysicalFiberCharacteristicsCollection = result;
			return result;
		}
	}
}
