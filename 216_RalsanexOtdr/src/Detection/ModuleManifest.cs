/*
 * Holds the description of one OTDR module: its lasers, power-meter detectors, option flags and
 * names, on top of the platform module manifest. Fill7000DManifest decodes an EEPROM block into
 * these fields, then sets ModelName and Name through one of two naming routines chosen by
 * manufacturer. GetBytes goes the other way and packs the same fields into a 128-byte image whose
 * last byte is an additive checksum. The Fill7000BManifest overloads build a manifest directly
 * from given wavelengths instead. ValidateOptions later prunes the inherited option list using the
 * decoded flags, the casing, the product key and OptionValidator. All persisted fields also
 * round-trip by key name through the serialization constructor and GetObjectData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Otdr.Detection
{
	/// <summary>
	/// Maps to the XML type name OtdrModuleManifest, so XML output differs from that of the base
	/// class, which has the same simple name ModuleManifest.
	/// </summary>
	[Serializable()]
	[ComVisible(true)]
	[Guid("AB0D3452-D2F3-490E-BDDC-BE9811C01550")]
	[XmlType("OtdrModuleManifest")]
	public class ModuleManifest : Ralsanex.Kernos.Platform.Detection.ModuleManifest
	{
		/// <summary>
		/// Marked NonSerialized, left out of GetObjectData, and XmlIgnore on its property keeps it
		/// out of XML too, so it is false after any deserialization. It is set only by
		/// Fill7000DManifest or the property, and ValidateOptions and GetBytes read it.
		/// </summary>
		[NonSerialized] bool otdrSoftwareOptionNotValid;

		/// <summary>
		/// Lasers in EEPROM slot order. The naming code takes the power level from lasers[0], and
		/// GetBytes keeps the first three and the last, so order matters.
		/// </summary>
		LaserManifestCollection lasers;
		bool vflPresent;
		/// <summary>
		/// Written to and read from the image as one raw byte. Families E, F and G change naming
		/// and option pruning.
		/// </summary>
		ModuleFamily moduleFamily;
		bool powerMeterPresent;
		DetectorType powerMeterDetectorType;
		bool powerMeterDetectorInLine;
		/// <summary>
		/// Stored in bits 5 and 6 of the detector byte, so only 0 to 3 survive a GetBytes round
		/// trip; for example 5 (binary 101) comes back as 1.
		/// </summary>
		int powerMeterDetectorOutputPort;
		DetectorType powerMeterDetector2Type;
		bool powerMeterDetector2InLine;
		int powerMeterDetector2OutputPort;
		bool olmReady;
		bool comboModule;
		/// <summary>
		/// Starts at -1, and a field initializer still applies when the deserialization constructor
		/// finds no slotNumber key. It is persisted only through GetObjectData, not in the EEPROM
		/// image.
		/// </summary>
		[OptionalField] int slotNumber = -1;
		[OptionalField] bool occPresent;
		/// <summary>
		/// When set, ValidateOptions removes every option before any other step runs.
		/// </summary>
		[OptionalField] bool otdrRemoved;
		/// <summary>
		/// Zero means no MPO connector (see MpoConnector). GetBytes writes only the low 8 bits, so
		/// values above 255 do not round-trip.
		/// </summary>
		[OptionalField] int mpoConnectorNumberOfFibers;

		/// <summary>
		/// Defaults for a manifest built in code: Opm4 casing, one slot, connector position 0 and
		/// an empty, non-null laser collection.
		/// </summary>
		public ModuleManifest()
		{
			Casing = ModuleCasing.Opm4;
			ConnectorPosition = 0;
			SlotCount = 1;
			lasers = new LaserManifestCollection();
		}

		[CLSCompliant(false)]
		protected ModuleManifest(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Null info is rejected only after the base constructor has already run with it.
			if (info == null) throw new ArgumentNullException("info");

			// Keys are read in a fixed order, and a SerializationException from any read ends the
			// block. Every field after the failing key keeps its initial value: if occPresent is
			// absent, occPresent and otdrRemoved stay false and the fiber count stays 0, while
			// slotNumber has already been read.
			try
			{
				lasers = (LaserManifestCollection)info.GetValue("lasers", typeof(LaserManifestCollection));
				vflPresent = info.GetBoolean("vflPresent");
				moduleFamily = (ModuleFamily)info.GetInt32("moduleFamily");
				powerMeterPresent = info.GetBoolean("powerMeterPresent");
				powerMeterDetectorType = (DetectorType)info.GetInt32("powerMeterDetectorType");
				powerMeterDetectorInLine = info.GetBoolean("powerMeterDetectorInLine");
				powerMeterDetectorOutputPort = info.GetInt32("powerMeterDetectorOutputPort");
				powerMeterDetector2Type = (DetectorType)info.GetInt32("powerMeterDetector2Type");
				powerMeterDetector2InLine = info.GetBoolean("powerMeterDetector2InLine");
				powerMeterDetector2OutputPort = info.GetInt32("powerMeterDetector2OutputPort");
				olmReady = info.GetBoolean("olmReady");
				comboModule = info.GetBoolean("comboModule");

				slotNumber = info.GetInt32("slotNumber");

				occPresent = info.GetBoolean("occPresent");
				otdrRemoved = info.GetBoolean("otdrRemoved");
				mpoConnectorNumberOfFibers = info.GetInt32("mpoConnectorNumberOfFibers");
			}
			catch (SerializationException)
			{
				// The module is older, some fields might not exist, that is OK
			}
		}

		/// <summary>
		/// Writes the same keys the serialization constructor reads, with enums stored as int.
		/// otdrSoftwareOptionNotValid is not written.
		/// </summary>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new ArgumentNullException("info");

			base.GetObjectData(info, context);

			info.AddValue("lasers", lasers);
			info.AddValue("vflPresent", vflPresent);
			info.AddValue("moduleFamily", (int)moduleFamily);
			info.AddValue("powerMeterPresent", powerMeterPresent);
			info.AddValue("powerMeterDetectorType", (int)powerMeterDetectorType);
			info.AddValue("powerMeterDetectorInLine", powerMeterDetectorInLine);
			info.AddValue("powerMeterDetectorOutputPort", powerMeterDetectorOutputPort);
			info.AddValue("powerMeterDetector2Type", (int)powerMeterDetector2Type);
			info.AddValue("powerMeterDetector2InLine", powerMeterDetector2InLine);
			info.AddValue("powerMeterDetector2OutputPort", powerMeterDetector2OutputPort);
			info.AddValue("olmReady", olmReady);
			info.AddValue("comboModule", comboModule);

			info.AddValue("slotNumber", slotNumber);

			info.AddValue("occPresent", occPresent);
			info.AddValue("otdrRemoved", otdrRemoved);
			info.AddValue("mpoConnectorNumberOfFibers", mpoConnectorNumberOfFibers);
		}

		/// <summary>
		/// Replaces the laser collection with its own clone, so a cloned manifest can add or remove
		/// lasers without changing the source's list.
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers();

			if (lasers != null) lasers = (LaserManifestCollection)lasers.Clone();
		}

		public LaserManifestCollection Lasers
		{
			get { return lasers; }
			// A null collection is refused because every query property and GetBytes enumerate
			// lasers.
			set { if (value == null) throw new ArgumentNullException(); lasers = value; }
		}

		public bool VflPresent
		{
			get { return vflPresent; }
			set { vflPresent = value; }
		}

		/// <summary>
		/// True as soon as any laser is tunable; an empty collection gives false. The other Is*
		/// properties below follow the same first-match scan.
		/// </summary>
		public bool IsTunable
		{
			get
			{
				foreach (LaserManifest laser in lasers)
				{
					if (laser.Tunable)
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool IsChannel
		{
			get
			{
				foreach (LaserManifest laser in lasers)
				{
					if (laser.Channel)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Counts all four multimode codes, ribbon ones included; the port fix-up in
		/// Fill7000DManifest handles only the two non-ribbon codes.
		/// </summary>
		public bool IsMultimode
		{
			get
			{
				foreach (LaserManifest laser in lasers)
				{
					switch (laser.FiberCode)
					{
						case FiberCode.MultimodeStrippable:
						case FiberCode.Multimode:
						case FiberCode.MultimodeRibbon:
						case FiberCode.MultimodeRibbonStrippable:
							return true;
					}
				}
				return false;
			}
		}

		public bool IsSinglemode
		{
			get
			{
				foreach (LaserManifest laser in lasers)
				{
					switch (laser.FiberCode)
					{
						case FiberCode.SinglemodeStrippable:
						case FiberCode.Singlemode:
							return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// A fixed-channel laser (channel but not tunable) counts as CWDM, and a tunable
		/// non-channel laser counts as DWDM below. A laser with both flags matches neither.
		/// </summary>
		public bool IsCwdm
		{
			get
			{
				foreach (LaserManifest laser in lasers)
				{
					if ((!laser.Tunable) && (laser.Channel))
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool IsDwdm
		{
			get
			{
				foreach (LaserManifest laser in lasers)
				{
					if ((laser.Tunable) && (!laser.Channel))
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Compares the integer NominalWavelength, so the argument is in nanometres, for example
		/// 1550.
		/// </summary>
		public bool IsWavelengthPresent(int nominalWavelength)
		{
			foreach (LaserManifest laser in lasers)
			{
				if (laser.NominalWavelength == nominalWavelength)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Formats as the address, then "Name:" with the model name, the display name, and "S/N:"
		/// with the serial number.
		/// </summary>
		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{0} Name:{1} {2} S/N:{3}", Address, ModelName, Name, SerialNumber);
		}

		public ModuleFamily ModuleFamily
		{
			get { return moduleFamily; }
			set { moduleFamily = value; }
		}

		public bool PowerMeterPresent
		{
			get { return powerMeterPresent; }
			set { powerMeterPresent = value; }
		}

		public DetectorType PowerMeterDetectorType
		{
			get { return powerMeterDetectorType; }
			set { powerMeterDetectorType = value; }
		}

		public bool PowerMeterDetectorInLine
		{
			get { return powerMeterDetectorInLine; }
			set { powerMeterDetectorInLine = value; }
		}

		public int PowerMeterDetectorOutputPort
		{
			get { return powerMeterDetectorOutputPort; }
			set { powerMeterDetectorOutputPort = value; }
		}

		public DetectorType PowerMeterDetector2Type
		{
			get { return powerMeterDetector2Type; }
			set { powerMeterDetector2Type = value; }
		}

		public bool PowerMeterDetector2InLine
		{
			get { return powerMeterDetector2InLine; }
			set { powerMeterDetector2InLine = value; }
		}

		public int PowerMeterDetector2OutputPort
		{
			get { return powerMeterDetector2OutputPort; }
			set { powerMeterDetector2OutputPort = value; }
		}

		public bool OlmReady
		{
			get { return olmReady; }
			set { olmReady = value; }
		}

		public bool ComboModule
		{
			get { return comboModule; }
			set { comboModule = value; }
		}

		public int SlotNumber
		{
			get { return slotNumber; }
			set { slotNumber = value; }
		}

		public bool OccPresent
		{
			get { return occPresent; }
			set { occPresent = value; }
		}

		public bool OtdrRemoved
		{
			get { return otdrRemoved; }
			set { otdrRemoved = value; }
		}

		public bool MpoConnector
		{
			// Derived only from the fiber count; there is no separate flag to store.
			get { return (mpoConnectorNumberOfFibers != 0); }
		}

		public int MpoConnectorNumberOfFibers
		{
			get { return mpoConnectorNumberOfFibers; }
			set { mpoConnectorNumberOfFibers = value; }
		}

		/// <summary>
		/// Counts distinct OutputPortNumber values. Lasers on ports 0, 0 and 1 give 2, and no
		/// lasers gives 0.
		/// </summary>
		public int NumberOfOutputPorts
		{
			get
			{
				List<int> distinctPorts = new List<int>(2);

				foreach (LaserManifest laser in lasers)
				{
					if (!distinctPorts.Contains(laser.OutputPortNumber))
					{
						distinctPorts.Add(laser.OutputPortNumber);
					}
				}

				return distinctPorts.Count;
			}
		}

		public byte[] GetBytes()
		{
			// Builds an image from an all-zero buffer, so every byte this code does not write
			// stays zero.
			return GetBytes(null);
		}

		/// <summary>
		/// Overlays the manifest onto a copy of actualBytes, so unwritten bytes such as the span
		/// between the MPO byte and offset 125 keep their old values. actualBytes must not be
		/// longer than 128 bytes or Array.Copy throws. The caller's array is not modified.
		/// </summary>
		public byte[] GetBytes(byte[] actualBytes)
		{
			byte[] data = new byte[128];

			if (actualBytes != null)
			{
				Array.Copy(actualBytes, 0, data, 0, actualBytes.Length);
			}

			// The MemoryStream wraps the fixed 128-byte array and cannot grow, so every write
			// lands directly in data.
			using (MemoryStream stream = new MemoryStream(data))
			{
				BinaryWriter w = new BinaryWriter(stream, Encoding.ASCII);

				// Id and the constant 16 are written as little-endian ushorts, making up the first
				// 4 bytes of the 14-byte header with the serial.
				w.Write((ushort)Id);
				w.Write((ushort)16);

				// The serial always takes exactly 10 bytes: a longer serial keeps its first 10
				// ASCII bytes and a shorter one is zero-padded, even over old actualBytes content.
				byte[] serialBuffer = new byte[10];
				byte[] serialBytes = Encoding.ASCII.GetBytes(SerialNumber);
				if (serialBytes != null)
				{
					int byteCount = Math.Min(serialBytes.Length, serialBuffer.Length);
					Array.Copy(serialBytes, 0, serialBuffer, 0, byteCount);
				}

				w.Write(serialBuffer, 0, serialBuffer.Length);

				// Module type is always written as 1. Fill7000DManifest skips this byte when
				// decoding.
				byte moduleType = 1;
				w.Write(moduleType);

				byte casing;
				// Casing codes are not the enum values for the five listed casings. Opm7 is
				// written as 6, and the decoder maps both 5 and 6 back to Opm7. Other casings fall
				// back to the raw enum value.
				switch (Casing)
				{
					case ModuleCasing.Opm1:
						casing = 0;
						break;

					case ModuleCasing.Opm2:
						casing = 1;
						break;

					case ModuleCasing.Opm4:
						casing = 2;
						break;

					case ModuleCasing.Opm5:
						casing = 3;
						break;

					case ModuleCasing.Opm7:
						casing = 6;
						break;

					default:
						casing = (byte)Casing;
						break;
				}
				w.Write(casing);

				// Big-endian: model number 7000 (0x1B58) gives 0x1B then 0x58. The decoder
				// rebuilds it in the same order.
				w.Write((byte)(ModelNumber >> 8));
				w.Write((byte)ModelNumber);
				w.Write(HardwareVersion);
				w.Write(NumberOfSlotAndConnectorPositionByte);
				w.Write(RequiredInitialPowerByte);
				w.Write((byte)DevelopmentPhase);

				// The full laser count is stored even when it exceeds the four laser slots; for
				// example 6 lasers store 6 here.
				byte numberOfLasers = (byte)Lasers.Count;
				w.Write(numberOfLasers);

				// OPMVFL|OPM|OLM|iCOMBO
				byte optionByte = 0;
				// Each flag owns one bit. VFL and power meter alone give 0x01 | 0x02 = 0x03, and
				// adding OCC gives 0x13.
				if (vflPresent) optionByte |= 0x1;
				if (powerMeterPresent) optionByte |= 0x2;
				if (olmReady) optionByte |= 0x4;
				if (comboModule) optionByte |= 0x8;

				// OPMiOCC|OPMiOFF
				if (occPresent) optionByte |= 0x10;
				if (otdrRemoved) optionByte |= 0x20;

				w.Write(optionByte);

				LaserManifestCollection lasersToSave = Lasers;

				// With more than four lasers only four slots exist, so a temporary list holds
				// lasers 0, 1, 2 and the last one. With six lasers L0 to L5 the slots get L0, L1,
				// L2 and L5.
				if (Lasers.Count > 4)
				{
					lasersToSave = new LaserManifestCollection();
					lasersToSave.Add(Lasers[0]);
					lasersToSave.Add(Lasers[1]);
					lasersToSave.Add(Lasers[2]);
					lasersToSave.Add(Lasers[Lasers.Count - 1]);
				}

				// Do not save more than 4 lasers
				// We can hold the 3 first ones and the last one
				int lasersSaved = 0;

				// Always writes four 4-byte records (16 bytes) so the fields that follow sit at
				// fixed positions. Slots beyond the laser count are zero-filled; 2 lasers leave
				// slots 2 and 3 as zeros.
				for (byte i = 0; i < 4; i++)
				{

					if (lasersSaved < numberOfLasers)
					{
						WavelengthCode wavelengthCode;

						// Wavelengths not listed here, including any off-grid value, are written
						// as WavelengthCode.None.
						switch (lasersToSave[i].NominalWavelength)
						{
							case 850:
								wavelengthCode = WavelengthCode.Code850;
								break;

							case 1250:
								wavelengthCode = WavelengthCode.Code1250;
								break;

							case 1260:
								wavelengthCode = WavelengthCode.Code1260;
								break;

							case 1270:
								wavelengthCode = WavelengthCode.Code1270;
								break;

							case 1290:
								wavelengthCode = WavelengthCode.Code1290;
								break;

							case 1300:
								wavelengthCode = WavelengthCode.Code1300;
								break;

							case 1310:
								wavelengthCode = WavelengthCode.Code1310;
								break;

							case 1330:
								wavelengthCode = WavelengthCode.Code1330;
								break;

							case 1350:
								wavelengthCode = WavelengthCode.Code1350;
								break;

							case 1370:
								wavelengthCode = WavelengthCode.Code1370;
								break;

							case 1383:
								wavelengthCode = WavelengthCode.Code1383;
								break;

							case 1390:
								wavelengthCode = WavelengthCode.Code1390;
								break;

							case 1410:
								wavelengthCode = WavelengthCode.Code1410;
								break;

							case 1430:
								wavelengthCode = WavelengthCode.Code1430;
								break;

							case 1450:
								wavelengthCode = WavelengthCode.Code1450;
								break;

							case 1470:
								wavelengthCode = WavelengthCode.Code1470;
								break;

							case 1490:
								wavelengthCode = WavelengthCode.Code1490;
								break;

							case 1510:
								wavelengthCode = WavelengthCode.Code1510;
								break;

							case 1530:
								wavelengthCode = WavelengthCode.Code1530;
								break;

							case 1550:
								wavelengthCode = WavelengthCode.Code1550;
								break;

							case 1570:
								wavelengthCode = WavelengthCode.Code1570;
								break;

							case 1590:
								wavelengthCode = WavelengthCode.Code1590;
								break;

							case 1610:
								wavelengthCode = WavelengthCode.Code1610;
								break;

							case 1625:
								wavelengthCode = WavelengthCode.Code1625;
								break;

							case 1650:
								wavelengthCode = WavelengthCode.Code1650;
								break;

							default:
								wavelengthCode = WavelengthCode.None;
								break;
						}
						w.Write((byte)wavelengthCode);
						w.Write((byte)lasersToSave[i].PowerLevel);

						// Packs fiber code in bits 0 to 2, OLM mode in bits 3 to 5, tunable in bit
						// 6 and channel in bit 7. Fiber code 1 with OLM mode 2 and tunable set
						// gives 0x01 | 0x10 | 0x40 = 0x51. The fiber code is not masked here, but
						// the decoder keeps only bits 0 to 2.
						byte optionsByte = (byte)lasersToSave[i].FiberCode;
						optionsByte |= (byte)(((int)lasersToSave[i].OlmMode & 0x07) << 3);
						optionsByte |= (byte)((lasersToSave[i].Tunable) ? 0x40 : 0x00);
						optionsByte |= (byte)((lasersToSave[i].Channel) ? 0x80 : 0x00);
						w.Write(optionsByte);

						// Connector type in the low bits (the decoder keeps bits 0 and 1), output
						// port masked to 0 to 3 in bits 5 and 6, filtered in bit 7. SC-style type
						// 1 on port 2, filtered, gives 0x01 | 0x40 | 0x80 = 0xC1 if that type's
						// value is 1.
						byte connectorByte = (byte)lasersToSave[i].ConnectorType;
						connectorByte |= (byte)((lasersToSave[i].OutputPortNumber & 0x3) << 5);
						connectorByte |= (byte)((lasersToSave[i].Filtered) ? 0x80 : 0x00);
						w.Write(connectorByte);
						lasersSaved++;
					}
					else
					{
						w.Write((byte)0); // Wavelength
						w.Write((byte)0); // Power
						w.Write((byte)0); // Options
						w.Write((byte)0); // Connector
					}
				}


				// The family byte follows the 16 laser bytes directly, which is the order
				// Fill7000DManifest reads.
				w.Write((byte)moduleFamily); // moduleFamily
				byte detectorInlineByte;

				// The detector type goes in the low 5 bits as 2, 3 or 4. Unclassified and every
				// other type write 0, which the decoder reads as no detector on that input.
				switch (powerMeterDetectorType)
				{
					case DetectorType.InGaAs:
						detectorInlineByte = 2;
						break;

					case DetectorType.Ge:
						detectorInlineByte = 3;
						break;

					case DetectorType.UncooledInGaAs:
						detectorInlineByte = 4;
						break;

					default:
						detectorInlineByte = 0;
						break;
				}
				// The port is masked to two bits before the in-line flag sets bit 7. Port 1, in
				// line, InGaAs gives 0x02 | 0x20 | 0x80 = 0xA2.
				detectorInlineByte |= (byte)((powerMeterDetectorOutputPort << 5) & 0x60);
				if (powerMeterDetectorInLine) detectorInlineByte |= 0x80;
				w.Write(detectorInlineByte);

				switch (powerMeterDetector2Type)
				{
					case DetectorType.InGaAs:
						detectorInlineByte = 2;
						break;

					case DetectorType.Ge:
						detectorInlineByte = 3;
						break;

					case DetectorType.UncooledInGaAs:
						detectorInlineByte = 4;
						break;

					default:
						detectorInlineByte = 0;
						break;
				}
				detectorInlineByte |= (byte)((powerMeterDetector2OutputPort << 5) & 0x60);
				if (powerMeterDetector2InLine) detectorInlineByte |= 0x80;
				w.Write(detectorInlineByte);

				// Bit 0 is always set; bit 1 is set unless the OTDR software option was flagged
				// invalid. The decoder looks only at bit 1.
				byte int107 = (byte)(0x1 | (otdrSoftwareOptionNotValid ? 0 : 0x2));

				w.Write(int107); // Common Options
				// The low 8 bits of the fiber count go right after the common options byte.
				w.Write((byte)mpoConnectorNumberOfFibers);

				// The product number lives at fixed offset 125 (offset 111 after the 14-byte id,
				// length and serial header). Bytes between the MPO byte and 125 keep whatever came
				// from actualBytes, or zero otherwise.
				stream.Seek(111 + 14, SeekOrigin.Begin);
				w.Write((byte)(NonStandardProductNumber >> 8));
				w.Write((byte)NonStandardProductNumber);
			}

			// CRC Calculation:
			if ((data != null) && (data.Length >= 128))
			{
				// Checksum byte: the byte sum of offsets 0 to 126 wrapping modulo 256, stored at
				// 127. For example, bytes summing to 300 store 44. Any later change to the image
				// requires recomputing it.
				byte sumValue = 0;
				for (int i = 0; i < 127; i++)
				{
					sumValue += data[i];
				}
				data[127] = sumValue;
			}

			return data;
		}



		/// <summary>
		/// Hidden from editors and XML. It decides whether GetBytes clears bit 1 of the common
		/// options and whether ValidateOptions drops the OTDR option.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OtdrSoftwareOptionNotValid
		{
			get { return otdrSoftwareOptionNotValid; }
			set { otdrSoftwareOptionNotValid = value; }
		}

		/// <summary>
		/// Prunes and adjusts OptionsInformation.Options in a fixed order, so an option removed by
		/// an earlier step is gone for all later ones. The removal loops advance i only when
		/// nothing is removed, so the item that slides into index i is also checked. It must run
		/// after the EEPROM fields are filled, since it reads OtdrRemoved, OlmReady, Casing,
		/// ModuleFamily and the lasers.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ValidateOptions()
		{
			string productKey;

			if (OtdrRemoved)
			{
				// Removing index 0 until Count reaches 0 empties the list; this loop never
				// increments i.
				for (int i = 0; i < OptionsInformation.Options.Count; )
				{
					OptionsInformation.Options.RemoveAt(i);
				}
			}

			// A: OLM ready test
			if (!OlmReady)
			{
				for (int i = 0; i < OptionsInformation.Options.Count; )
				{
					Ralsanex.Kernos.Platform.Option option = Option.ToTypedOption(OptionsInformation.Options[i]);

					// The certification option survives here only when OptionValidator reports
					// ICERT for this model name; the other OLM-type options are always removed
					// when the module is not OLM-ready.
					if (option is OlmOption ||
						option is OlmAdvOption ||
						option is Ns1883Option ||
						option is OlmProOption ||
						option is OlmLoopOption ||
						(option is OlmCertificationOption && !OptionValidator.IsOptionAvailable("ICERT", ModelName)))
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			// B: OTDR software valid
			if (OtdrSoftwareOptionNotValid)
			{
				// Removes only the first OtdrOption it finds and then stops, so a second
				// OtdrOption entry would remain.
				for (int i = 0; i < OptionsInformation.Options.Count; i++)
				{
					Ralsanex.Kernos.Platform.Option option = Option.ToTypedOption(OptionsInformation.Options[i]);

					if (option is OtdrOption)
					{
						OptionsInformation.Options.RemoveAt(i);
						break;
					}
				}
			}

			// C.1 SimpliFiber option
			ProductIdentifier.FindProductKey("OTDR", out productKey);
			// productKey comes from the OTDR lookup just above and is reused by the later block
			// that compares it to the second key. This block requires both the key match (ignoring
			// case) and the Max casing.
			if (string.Equals(productKey, "MAX-700", StringComparison.OrdinalIgnoreCase) && Casing == ModuleCasing.Max)
			{
				for (int i = 0; i < OptionsInformation.Options.Count;)
				{
					var option = Option.ToTypedOption(OptionsInformation.Options[i]);
					if ((option is EventCharacterizationOption) ||
						(option is OlmOption) ||
						(option is OlmAdvOption) ||
						(option is OlmProOption) ||
						(option is SourceOption) ||
						(option is Ns1883Option) ||
						(option is OlmCertificationOption)
					   )
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			// For Max casings, sets advanced on the typed object returned for the first OtdrOption
			// only.
			if (Casing == ModuleCasing.Max)
			{
				for (int i = 0; i < OptionsInformation.Options.Count; i++)
				{
					var option = Option.ToTypedOption(OptionsInformation.Options[i]) as OtdrOption;
					if (option != null)
					{
						option.advanced = true;
						break;
					}
				}
			}

			// C. Truck Option
			// If we are dealing with modules from a FTB-7600 (v1 and v2), we are removing the features causing problems
			if ((Casing == ModuleCasing.DarkFiberLauncher) || (Casing == ModuleCasing.Max))
			{
				for (int i = 0; i < OptionsInformation.Options.Count;)
				{
					Ralsanex.Kernos.Platform.Option option = Option.ToTypedOption(OptionsInformation.Options[i]);

					if ((option is EventCharacterizationOption) ||
						(option is Ns1883Option))
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}
			else
			{
				for (int i = 0; i < OptionsInformation.Options.Count;)
				{
					Ralsanex.Kernos.Platform.Option option = Option.ToTypedOption(OptionsInformation.Options[i]);

					if (option is SourceOption)
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			// C.2 Compact Toolbox option
			if (String.Equals(productKey, "Compact ToolBox", StringComparison.OrdinalIgnoreCase))
			{
				// When the product key is the second literal, sets full on the typed object for
				// the first OtdrOption only.
				for (int i = 0; i < OptionsInformation.Options.Count; i++)
				{
					var option = Option.ToTypedOption(OptionsInformation.Options[i]) as OtdrOption;
					if (option != null)
					{
						option.full = true;
						break;
					}
				}
			}

			// D: NS
			for (int i = 0; i < OptionsInformation.Options.Count;)
			{
				Ralsanex.Kernos.Platform.Option option = Option.ToTypedOption(OptionsInformation.Options[i]);

				if (option is Ns1883Option)
				{
					// Remove this NS
					bool visible = true;
					// Visibility is read by reflection. An NS option type without a Visible
					// property counts as visible and is kept; only an explicit false removes it.
					System.Reflection.PropertyInfo prop = option.GetType().GetProperty("Visible");
					if (prop != null)
					{
						visible = (bool)prop.GetValue(option, null);
					}
					if (!visible)
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
				else
				{
					i++;
				}
			}

			// E: QUAD
			// * QUAD option for Quad (XVK or OVK) modules with a mix of SM and MM fiber codes.
			// * SM only module does not work if we remove the QUAD option, we have to keep it.
			// * Remove label generator, event characterizer etch advanced functions
			bool quad = false;

			// Only these casings or family F can keep the QUAD option. quad becomes true only if
			// OptionValidator allows QUAD for the model and the lasers mix multimode and
			// singlemode. These modules also always lose the source and event-characterization
			// options.
			if (Casing == ModuleCasing.Axs10 || Casing == ModuleCasing.OpmV7 || ModuleFamily == ModuleFamily.F)
			{
				if (OptionValidator.IsOptionAvailable("QUAD", ModelName))
				{
					quad = IsMultimode && IsSinglemode;
				}

				for (int i = 0; i < OptionsInformation.Options.Count;)
				{
					var option = Option.ToTypedOption(OptionsInformation.Options[i]);
					if (option is SourceOption || option is EventCharacterizationOption)
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			// Every other module, and a qualifying module whose lasers are all one fiber type,
			// loses QuadOption here.
			if (quad == false)
			{
				for (int i = 0; i < OptionsInformation.Options.Count;)
				{
					Ralsanex.Kernos.Platform.Option option = Option.ToTypedOption(OptionsInformation.Options[i]);

					if (option is QuadOption)
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			// F: iADV
			bool compliance = OptionValidator.IsOptionAvailable("IADV", ModelName);

			if (!compliance)
			{ // Debug Options not available in other products
				for (int i = 0; i < OptionsInformation.Options.Count; )
				{
					Ralsanex.Kernos.Platform.Option option = Option.ToTypedOption(OptionsInformation.Options[i]);
					if (option is OlmAdvOption)
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			// G: iProOption
			compliance = OptionValidator.IsOptionAvailable("IPRO", ModelName);
			if (!compliance)
			{ // Debug Options not available in other products
				for (int i = 0; i < OptionsInformation.Options.Count;)
				{
					Ralsanex.Kernos.Platform.Option option = Option.ToTypedOption(OptionsInformation.Options[i]);
					if (option is OlmProOption)
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			// H: iMulti-Loop
			compliance = OptionValidator.IsOptionAvailable("ILOOP", ModelName);
			if (!compliance)
			{ // Debug Options not available in other products
				for (int i = 0; i < OptionsInformation.Options.Count;)
				{
					Ralsanex.Kernos.Platform.Option option = Option.ToTypedOption(OptionsInformation.Options[i]);
					if (option is OlmLoopOption)
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			// I: iCertification
			compliance = OptionValidator.IsOptionAvailable("ICERT", ModelName);
			if (!compliance)
			{ // Certification Options not available in that product
				for (int i = 0; i < OptionsInformation.Options.Count;)
				{
					Ralsanex.Kernos.Platform.Option option = Option.ToTypedOption(OptionsInformation.Options[i]);
					if (option is OlmCertificationOption)
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			// J: iCWDM
			compliance = OptionValidator.IsOptionAvailable("CWDM-18W", ModelName);
			if (!compliance)
			{ // Dwdm Options not available in this product
				for (int i = 0; i < OptionsInformation.Options.Count;)
				{
					Ralsanex.Kernos.Platform.Option option = Option.ToTypedOption(OptionsInformation.Options[i]);

					// One availability key gates all four CWDM option types together.
					if (option is Cwdm8wOption || option is Cwdm18wOption || option is Cwdm10wOption || option is Cwdm1310wOption)
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			// K: iOCC
			compliance = OptionValidator.IsOptionAvailable("IOCC", ModelName);
			if (!compliance)
			{ // Optical Continuity Checker Option not available in this product
				for (int i = 0; i < OptionsInformation.Options.Count;)
				{
					Ralsanex.Kernos.Platform.Option option = Option.ToTypedOption(OptionsInformation.Options[i]);
					if (option is OccOption)
					{
						OptionsInformation.Options.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			// AR251958: V1 & V2 modules with IOFF option need to be identified correctly
			// Their fields for module family is wrong. To identify them, we need to 
			// remove all the options available for these modules
			if (ModuleFamily == ModuleFamily.G)
			{
				// Runs last and empties the list for every family G module, whatever the earlier
				// steps kept.
				OptionsInformation.Options.Clear();
			}
		}




		#region Initializing Manifest
		/// <summary>
		/// Appends one laser to any lasers already present and stamps model number 7000, family B
		/// and production phase, so calling it twice accumulates lasers. The wavelength is stored
		/// as given, with no unit conversion.
		/// </summary>
		internal void Fill7000BManifest(double wavelength, FiberCode fiberCode, PowerLevel powerLevel, string modelName, string name)
		{
			LaserManifest laserCharacteristic = new LaserManifest();
			laserCharacteristic.FiberCode = fiberCode;
			laserCharacteristic.PowerLevel = powerLevel;
			laserCharacteristic.Wavelength = wavelength;

			lasers.Add(laserCharacteristic);
			this.ModelName = modelName;
			this.Name = name;
			DevelopmentPhase = DevelopmentPhase.Production;
			ModelNumber = 7000;
			ModuleFamily = Otdr.ModuleFamily.B;
		}

		/// <summary>
		/// Same as the one-wavelength overload, but adds two lasers that share fiber code and power
		/// level, in argument order.
		/// </summary>
		internal void Fill7000BManifest(double wavelength1, double wavelength2, FiberCode fiberCode, PowerLevel powerLevel, string modelName, string name)
		{
			LaserManifest laserCharacteristic = new LaserManifest();
			laserCharacteristic.FiberCode = fiberCode;
			laserCharacteristic.PowerLevel = powerLevel;
			laserCharacteristic.Wavelength = wavelength1;

			lasers.Add(laserCharacteristic);

			laserCharacteristic = new LaserManifest();
			laserCharacteristic.FiberCode = fiberCode;
			laserCharacteristic.PowerLevel = powerLevel;
			laserCharacteristic.Wavelength = wavelength2;

			Lasers.Add(laserCharacteristic);

			this.ModelName = modelName;
			this.Name = name;
			DevelopmentPhase = DevelopmentPhase.Production;
			ModelNumber = 7000;
			ModuleFamily = Otdr.ModuleFamily.B;
		}

		/// <summary>
		/// Three-laser version; the first laser's power level is the one the naming code would
		/// read.
		/// </summary>
		internal void Fill7000BManifest(double wavelength1, double wavelength2, double wavelength3, FiberCode fiberCode, PowerLevel powerLevel, string modelName, string name)
		{
			LaserManifest laserCharacteristic = new LaserManifest();
			laserCharacteristic.FiberCode = fiberCode;
			laserCharacteristic.PowerLevel = powerLevel;
			laserCharacteristic.Wavelength = wavelength1;

			lasers.Add(laserCharacteristic);

			laserCharacteristic = new LaserManifest();
			laserCharacteristic.FiberCode = fiberCode;
			laserCharacteristic.PowerLevel = powerLevel;
			laserCharacteristic.Wavelength = wavelength2;

			lasers.Add(laserCharacteristic);

			laserCharacteristic = new LaserManifest();
			laserCharacteristic.FiberCode = fiberCode;
			laserCharacteristic.PowerLevel = powerLevel;
			laserCharacteristic.Wavelength = wavelength3;

			lasers.Add(laserCharacteristic);

			this.ModelName = modelName;
			this.Name = name;
			DevelopmentPhase = DevelopmentPhase.Production;
			ModelNumber = 7000;
			ModuleFamily = Otdr.ModuleFamily.B;
		}

		/// <summary>
		/// Decodes an EEPROM block laid out as GetBytes writes it, minus the 14-byte
		/// id/length/serial header, so its offsets are 14 lower than the image's. The laser,
		/// detector and common-option fields are read strictly in sequence before the reader seeks
		/// to the product number. Naming runs last because it depends on every decoded field. A
		/// block too short for these reads makes BinaryReader throw.
		/// </summary>
		internal void Fill7000DManifest(byte[] eepromAdditionalInformation, Manufacturer manufacturer, bool ftb150Name)
		{
			using (MemoryStream stream = new MemoryStream(eepromAdditionalInformation))
			{
				BinaryReader eepromReader = new BinaryReader(stream, Encoding.ASCII);

				// Skips the module type byte that GetBytes writes as 1.
				eepromReader.ReadByte();

				byte casing = eepromReader.ReadByte();

				// Inverse of the casing mapping in GetBytes, plus code 4 for Opm. Both 5 and 6 map
				// to Opm7.
				switch (casing)
				{
					case 0:
						Casing = ModuleCasing.Opm1;
						break;

					case 1:
						Casing = ModuleCasing.Opm2;
						break;

					case 2:
						Casing = ModuleCasing.Opm4;
						break;

					case 3:
						Casing = ModuleCasing.Opm5;
						break;

					case 4:
						Casing = ModuleCasing.Opm;
						break;

					case 5:
					case 6:
						Casing = ModuleCasing.Opm7;
						break;

					default:
						Casing = (ModuleCasing)casing;
						break;
				}

				// C# evaluates the left ReadByte first, so the first byte is the high byte: 0x1B,
				// 0x58 gives 7000.
				ModelNumber = (eepromReader.ReadByte() << 8) | eepromReader.ReadByte();
				HardwareVersion = eepromReader.ReadByte();
				NumberOfSlotAndConnectorPositionByte = eepromReader.ReadByte();
				RequiredInitialPowerByte = eepromReader.ReadByte();
				DevelopmentPhase = (DevelopmentPhase)eepromReader.ReadByte();

				byte numberOfLasers = eepromReader.ReadByte();

				// CON1:8|VFL101:0x1|OPM101:0x2|OLM:0x4|iCOMBO:0x8|iOCC101:0x10|iOFF:0x20
				byte optionByte = eepromReader.ReadByte();
				// The 0x2 bit set here is overwritten below, where power-meter presence is rebuilt
				// from the detector bytes.
				vflPresent = (optionByte & 0x1) == 1;
				powerMeterPresent = (optionByte & 0x2) == 0x2;
				olmReady = (optionByte & 0x4) == 0x4;
				comboModule = (optionByte & 0x8) == 0x8;
				occPresent = (optionByte & 0x10) == 0x10;
				otdrRemoved = (optionByte & 0x20) == 0x20;

				LaserManifest existingLaserManifest;

				int lasersRead = 0;

				// All four slots are read even when fewer lasers exist, so the reader stays
				// aligned for the family byte. Only the first numberOfLasers records are kept.
				for (int i = 0; i < 4; i++)
				{
					existingLaserManifest = new LaserManifest();

					// Codes without a case leave Wavelength at the LaserManifest default. Known
					// codes become metres, so code 1550 sets 1550e-9.
					WavelengthCode wavelengthCode = (WavelengthCode)eepromReader.ReadByte();

					switch (wavelengthCode)
					{
						case WavelengthCode.Code850:
							existingLaserManifest.Wavelength = 850e-9;
							break;

						case WavelengthCode.Code1250:
							existingLaserManifest.Wavelength = 1250e-9;
							break;

						case WavelengthCode.Code1260:
							existingLaserManifest.Wavelength = 1260e-9;
							break;

						case WavelengthCode.Code1270:
							existingLaserManifest.Wavelength = 1270e-9;
							break;

						case WavelengthCode.Code1290:
							existingLaserManifest.Wavelength = 1290e-9;
							break;

						case WavelengthCode.Code1300:
							existingLaserManifest.Wavelength = 1300e-9;
							break;

						case WavelengthCode.Code1310:
							existingLaserManifest.Wavelength = 1310e-9;
							break;

						case WavelengthCode.Code1330:
							existingLaserManifest.Wavelength = 1330e-9;
							break;

						case WavelengthCode.Code1350:
							existingLaserManifest.Wavelength = 1350e-9;
							break;

						case WavelengthCode.Code1370:
							existingLaserManifest.Wavelength = 1370e-9;
							break;

						case WavelengthCode.Code1383:
							existingLaserManifest.Wavelength = 1383e-9;
							break;

						case WavelengthCode.Code1390:
							existingLaserManifest.Wavelength = 1390e-9;
							break;

						case WavelengthCode.Code1410:
							existingLaserManifest.Wavelength = 1410e-9;
							break;

						case WavelengthCode.Code1430:
							existingLaserManifest.Wavelength = 1430e-9;
							break;

						case WavelengthCode.Code1450:
							existingLaserManifest.Wavelength = 1450e-9;
							break;

						case WavelengthCode.Code1470:
							existingLaserManifest.Wavelength = 1470e-9;
							break;

						case WavelengthCode.Code1490:
							existingLaserManifest.Wavelength = 1490e-9;
							break;

						case WavelengthCode.Code1510:
							existingLaserManifest.Wavelength = 1510e-9;
							break;

						case WavelengthCode.Code1530:
							existingLaserManifest.Wavelength = 1530e-9;
							break;

						case WavelengthCode.Code1550:
							existingLaserManifest.Wavelength = 1550e-9;
							break;

						case WavelengthCode.Code1570:
							existingLaserManifest.Wavelength = 1570e-9;
							break;

						case WavelengthCode.Code1590:
							existingLaserManifest.Wavelength = 1590e-9;
							break;

						case WavelengthCode.Code1610:
							existingLaserManifest.Wavelength = 1610e-9;
							break;

						case WavelengthCode.Code1625:
							existingLaserManifest.Wavelength = 1625e-9;
							break;

						case WavelengthCode.Code1650:
							existingLaserManifest.Wavelength = 1650e-9;
							break;
					}

					// Power level uses only the low 3 bits of its byte.
					existingLaserManifest.PowerLevel = (PowerLevel)(eepromReader.ReadByte() & 0x07);
					byte fiberSupportByte = eepromReader.ReadByte();

					existingLaserManifest.FiberCode = (FiberCode)(fiberSupportByte & 0x7);
					existingLaserManifest.OlmMode = (OlmMode)((fiberSupportByte >> 3) & 0x7);
					existingLaserManifest.Tunable = (fiberSupportByte & 0x40) == 0x40;
					existingLaserManifest.Channel = (fiberSupportByte & 0x80) == 0x80;

					// Any channel laser marks the module OLM-ready, and this runs before the count
					// check, so an unused slot with bit 7 set also sets it.
					if (existingLaserManifest.Channel)
					{
						olmReady = true;
					}

					byte connectorByte = eepromReader.ReadByte();

					// The mask keeps connector values 0 to 3; port comes from bits 5 and 6 and
					// filtered from bit 7, matching the GetBytes layout.
					existingLaserManifest.ConnectorType = (ConnectorType)(connectorByte & 0x3);
					existingLaserManifest.OutputPortNumber = (connectorByte >> 5) & 0x3;
					existingLaserManifest.Filtered = (connectorByte & 0x80) == 0x80;

					if (lasersRead < numberOfLasers)
					{
						lasers.Add(existingLaserManifest);
						lasersRead++;
					}
				}

				// For exactly four lasers that mix multimode and singlemode, non-ribbon multimode
				// lasers on port 0 are moved to port 1. With 850/1300 MM and 1310/1550 SM all on
				// port 0, NumberOfOutputPorts goes from 1 to 2.
				if (lasers.Count == 4)
				{
					if (IsMultimode && IsSinglemode)
					{
						foreach (LaserManifest laser in lasers)
						{
							if (laser.OutputPortNumber == 0)
							{
								if (laser.FiberCode == FiberCode.Multimode ||
									laser.FiberCode == FiberCode.MultimodeStrippable)
								{
									laser.OutputPortNumber = 1;
								}
							}
						}
					}
				}

				// The family byte sits right after the 16 laser bytes, regardless of how many
				// lasers were kept.
				this.moduleFamily = (ModuleFamily)eepromReader.ReadByte();

				// Presence is reset and set again only by a detector code of 1 to 5 on either
				// input. A module with only the second detector still reports a power meter.
				powerMeterPresent = false;

				byte detectorInlineByte = eepromReader.ReadByte();

				// The low 5 bits select the type. Code 1 means a present but unclassified
				// detector, 5 is read like 4, and 0 or any other code leaves the detector absent
				// and unclassified.
				switch (detectorInlineByte & 0x1F)
				{
					case 1:
						powerMeterPresent = true;
						powerMeterDetectorType = DetectorType.Unclassified;
						break;

					case 2:
						powerMeterPresent = true;
						powerMeterDetectorType = DetectorType.InGaAs;
						break;

					case 3:
						powerMeterPresent = true;
						powerMeterDetectorType = DetectorType.Ge;
						break;

					case 4:
						powerMeterPresent = true;
						powerMeterDetectorType = DetectorType.UncooledInGaAs;
						break;

					case 5:
						powerMeterPresent = true;
						powerMeterDetectorType = DetectorType.UncooledInGaAs;
						break;

					default:
						powerMeterDetectorType = DetectorType.Unclassified;
						break;
				}
				// 0xA2 decodes to InGaAs, port (0xA2 & 0x60) >> 5 = 1, in line.
				powerMeterDetectorOutputPort = (detectorInlineByte & 0x60) >> 5;
				powerMeterDetectorInLine = (detectorInlineByte & 0x80) == 0x80;

				detectorInlineByte = eepromReader.ReadByte();

				switch (detectorInlineByte & 0x1F)
				{
					case 1:
						powerMeterPresent = true;
						powerMeterDetector2Type = DetectorType.Unclassified;
						break;

					case 2:
						powerMeterPresent = true;
						powerMeterDetector2Type = DetectorType.InGaAs;
						break;

					case 3:
						powerMeterPresent = true;
						powerMeterDetector2Type = DetectorType.Ge;
						break;

					case 4:
						powerMeterPresent = true;
						powerMeterDetector2Type = DetectorType.UncooledInGaAs;
						break;

					case 5:
						powerMeterPresent = true;
						powerMeterDetector2Type = DetectorType.UncooledInGaAs;
						break;

					default:
						powerMeterDetector2Type = DetectorType.Unclassified;
						break;
				}
				powerMeterDetector2OutputPort = (detectorInlineByte & 0x60) >> 5;
				powerMeterDetector2InLine = (detectorInlineByte & 0x80) == 0x80;

				// Bit 1 of the common options byte clear means the OTDR software option is marked
				// not valid; bit 0 is ignored.
				otdrSoftwareOptionNotValid = !((eepromReader.ReadByte() & 0x02) == 0x02); // OTDR option not enabled
				mpoConnectorNumberOfFibers = eepromReader.ReadByte();

				// Field at index 127 is used as CRC Calculation
				stream.Seek(111, SeekOrigin.Begin);
				// Big-endian like the model number; these are the bytes GetBytes writes at image
				// offset 125.
				NonStandardProductNumber = (eepromReader.ReadByte() << 8) | eepromReader.ReadByte();
			} // using 

			// For the Norrazo manufacturer the Dorlerex naming is used only when the Norrazo
			// scheme falls back to a generic "400" name on a family E module; it then overwrites
			// both names.
			bool is400 = false;
			if (manufacturer == Manufacturer.Norrazo)
			{
				is400 = Fill7000DModuleNameNorrazo();
				if (is400 && moduleFamily == ModuleFamily.E)
				{
					Fill7000DModuleNameDorlerex(ftb150Name);
				}
			}
			else
			{
				Fill7000DModuleNameDorlerex(ftb150Name);
			}
		}

		/// <summary>
		/// Builds ModelName from a casing prefix plus either a fixed special-product string or a
		/// code derived from power level, family, wavelengths, ports and connectors, then optional
		/// OPM and VFL suffixes. The same StringBuilder is then cleared and reused to build Name
		/// from the wavelength list. Casing, lasers, moduleFamily and NonStandardProductNumber must
		/// already be set.
		/// </summary>
		internal void Fill7000DModuleNameDorlerex(bool ftb150Name)
		{
			StringBuilder stringBuilder = new StringBuilder();

			// Casings without a case get no prefix.
			switch (Casing)
			{
				case ModuleCasing.Opm4:
					stringBuilder.Append("FTB-");
					break;

				case ModuleCasing.Opm1:
					stringBuilder.Append("IQ-");
					break;

				case ModuleCasing.Opm2:
					stringBuilder.Append("IQS-");
					break;

				case ModuleCasing.Opm:
				case ModuleCasing.Opm7:
					stringBuilder.Append("AXS-");
					break;

				default:
					break;
			}

			// An empty laser list skips all of this and uses the branch at the end.
			if (lasers.Count > 0)
			{
				// A matching special product number produces a fixed body with no connector, OPM
				// or VFL suffix; for example product number 834 yields the prefix followed by
				// 7400E-NS834.
				if (NonStandardProductNumber == 834) // FTB-7400E-NS834 OLM-74
				{
					stringBuilder.Append("7400E-NS834");
				}
				else if (NonStandardProductNumber == 835) // FTB-7400E-NS835 ext w1360
				{
					stringBuilder.Append("7400E-NS835");
				}
				else if (NonStandardProductNumber == 916) // 7400E-NS916
				{
					stringBuilder.Append("7400E-NS916");
				}
				else if (NonStandardProductNumber == 917) // 7400E-NS917
				{
					stringBuilder.Append("7400E-NS917");
				}
				else if (NonStandardProductNumber == 1008) // 7400E-NS1008
				{
					stringBuilder.Append("7400E-NS1008");
				}
				else if (NonStandardProductNumber == 1009) // 7400E-NS1009
				{
					stringBuilder.Append("7400E-NS1009");
				}
				else if (NonStandardProductNumber == 1373) // 7400E-NS1373
				{
					stringBuilder.Append("7400E-NS1373");
				}
				else if (NonStandardProductNumber == 1454) // 7300E-NS1454
				{
					stringBuilder.Append("7300E-NS1454");
				}
				else
				{
					// The first laser's power level chooses the numeric body. For Opm7 casing it
					// is a 7x0 code; otherwise the letter depends on family, E for family E and D
					// for any other.
					switch (lasers[0].PowerLevel)
					{
						case PowerLevel.UltraLow:
							if (Casing == ModuleCasing.Opm7)
							{
								stringBuilder.Append("700");
							}
							else
							{
								stringBuilder.Append("100");
							}


							break;

						case PowerLevel.Low:
							if (Casing == ModuleCasing.Opm)
							{
								stringBuilder.Append("110");
							}
							else if (Casing == ModuleCasing.Opm7)
							{
								stringBuilder.Append("710");
							}
							else
							{
								if (moduleFamily == ModuleFamily.E)
								{
									stringBuilder.Append("7200E");
								}
								else
								{
									stringBuilder.Append("7200D");
								}
							}
							break;

						case PowerLevel.Regular:
							if (Casing == ModuleCasing.Opm)
							{
								stringBuilder.Append("120");
							}
							else if (Casing == ModuleCasing.Opm7)
							{
								stringBuilder.Append("720");
							}
							else
							{
								if (moduleFamily == ModuleFamily.E)
								{
									stringBuilder.Append("7300E");
								}
								else
								{
									stringBuilder.Append("7300D");
								}
							}
							break;

						case PowerLevel.High:
							if (Casing == ModuleCasing.Opm7)
							{
								stringBuilder.Append("740");
							}
							else
							{
								if (moduleFamily == ModuleFamily.E)
								{
									stringBuilder.Append("7400E");
								}
								else
								{
									stringBuilder.Append("7400D");
								}
							}
							break;

						case PowerLevel.Ultrahigh:
							if (Casing == ModuleCasing.Opm7)
							{
								stringBuilder.Append("750");
							}
							else
							{
								if (moduleFamily == ModuleFamily.E)
								{
									stringBuilder.Append("7500E");
								}
								else
								{
									stringBuilder.Append("7500D");
								}
							}
							break;

						case PowerLevel.Highest:
							if (Casing == ModuleCasing.Opm7)
							{
								stringBuilder.Append("760");
							}
							else
							{
								if (moduleFamily == ModuleFamily.E)
								{
									stringBuilder.Append("7600E");
								}
								else
								{
									stringBuilder.Append("7600D");
								}
							}
							break;

						default:
							if (Casing == ModuleCasing.Opm7)
							{
								stringBuilder.Append("700");
							}
							else
							{
								if (moduleFamily == ModuleFamily.E)
								{
									stringBuilder.Append("7000E");
								}
								else
								{
									stringBuilder.Append("7000D");
								}
							}
							break;
					}

					// Stays true unless a CW suffix was appended. Only then are the per-fiber
					// digit groups and connector codes added, so a module named with a CW suffix
					// gets neither.
					bool isCWS = true;
					//OPM with High power (76), CWDM - OPMCWS, CWCL, CWO and CWE
					if ((lasers[0].PowerLevel == PowerLevel.High) && (moduleFamily == ModuleFamily.E))
					{
						// The CW suffixes are tested in order and need all four listed
						// wavelengths, and only on family E modules whose first laser is High
						// power.
						if (IsWavelengthPresent(1470) && IsWavelengthPresent(1490) && IsWavelengthPresent(1510) && IsWavelengthPresent(1530))
						{
							stringBuilder.Append("-CWS");
							isCWS = false;
						}
						else if (IsWavelengthPresent(1550) && IsWavelengthPresent(1570) && IsWavelengthPresent(1590) && IsWavelengthPresent(1610))
						{
							stringBuilder.Append("-CWCL");
							isCWS = false;
						}
						else if (IsWavelengthPresent(1270) && IsWavelengthPresent(1290) && IsWavelengthPresent(1310) && IsWavelengthPresent(1330))
						{
							stringBuilder.Append("-CWO");
							isCWS = false;
						}
						else if (IsWavelengthPresent(1350) && IsWavelengthPresent(1410) && IsWavelengthPresent(1430) && IsWavelengthPresent(1450))
						{
							stringBuilder.Append("-CWE");
							isCWS = false;
						}
					}

					List<ConnectorType> connectorTypes = new List<ConnectorType>();

					if (isCWS)
					{
						// Multimode group: "-", then 1 for 850 and 2 for 1300 in laser order, then
						// one x per other multimode wavelength, then CD. 850 and 1300 give
						// "-12CD". The connector of the last 850 or 1300 laser is recorded, or
						// None if there was none.
						if (IsMultimode)
						{
							ConnectorType connectorType = ConnectorType.None;
							stringBuilder.Append('-');
							int i = 0;
							foreach (LaserManifest laser in lasers)
							{
								switch (laser.FiberCode)
								{
									case FiberCode.Multimode:
									case FiberCode.MultimodeRibbon:
									case FiberCode.MultimodeRibbonStrippable:
									case FiberCode.MultimodeStrippable:
										int manifestNominalWavelength = laser.NominalWavelength;
										switch (manifestNominalWavelength)
										{
											case 850:
												stringBuilder.Append('1');
												connectorType = laser.ConnectorType;
												break;

											case 1300:
												stringBuilder.Append('2');
												connectorType = laser.ConnectorType;
												break;

											default:
												++i;
												break;
										}
										break;
								}
							}
							stringBuilder.Append('x', i);
							stringBuilder.Append("CD");
							connectorTypes.Add(connectorType);
						}

						if (IsSinglemode)
						{
							// Count output ports
							int maximumOutputPortCount = 0;
							// Ensures that only the first port producing digits contributes a
							// connector code, so two SM ports still give one -EI or -EA.
							bool atLeastOneConnectorWithoutOption = false;

							foreach (LaserManifest laser in lasers)
							{
								maximumOutputPortCount = Math.Max(laser.OutputPortNumber, maximumOutputPortCount);
							}

							// One group per port from 0 to the highest port number, including
							// ports no laser uses, which print "-000".
							for (int outputPortCount = 0; outputPortCount <= maximumOutputPortCount; outputPortCount++)
							{
								ConnectorType connectorType = ConnectorType.None;
								stringBuilder.Append('-');
								int startOfConnectorPart = stringBuilder.Length;

								// Counts SM wavelengths without a primary digit. The later
								// 1410/1490 and 1383/1650 passes each subtract one as they print
								// their digit, so what remains becomes trailing x characters.
								int wavelength6xx1625x = 0;
								// Set by any laser on the port, multimode ones included. A port
								// used only by multimode lasers is therefore not "000" but falls
								// through to the removal of its dash.
								bool noWavelengthAtAll = true;

								// First the "pure" wavelengths without the option characters
								foreach (LaserManifest laser in lasers)
								{
									if (laser.OutputPortNumber == outputPortCount)
									{
										noWavelengthAtAll = false;
										switch (laser.FiberCode)
										{
											case FiberCode.Singlemode:
											case FiberCode.SinglemodeStrippable:
												connectorType = laser.ConnectorType;
												int manifestNominalWavelength = laser.NominalWavelength;
												switch (manifestNominalWavelength)
												{
													case 1310:
														stringBuilder.Append('2');
														break;

													case 1550:
														stringBuilder.Append('3');
														break;

													case 1625:
														stringBuilder.Append('4');
														break;

													default:
														wavelength6xx1625x++;
														break;
												}
												break;
										}
									}
								}

								// Check the 1410 option
								foreach (LaserManifest laser in lasers)
								{
									// Digits for 1410 and 1490 come after all primary digits. SM
									// lasers 1310, 1550 and 1490 give 2, 3, then 6, with the
									// counter back at 0.
									if (laser.OutputPortNumber == outputPortCount)
									{
										switch (laser.FiberCode)
										{
											case FiberCode.Singlemode:
											case FiberCode.SinglemodeStrippable:
												int manifestNominalWavelength = laser.NominalWavelength;
												switch (manifestNominalWavelength)
												{
													case 1410:
														stringBuilder.Append('5');
														wavelength6xx1625x--;
														break;

													case 1490:
														stringBuilder.Append('6');
														wavelength6xx1625x--;
														break;
												}
												break;
										}
									}
								}

								// Check other options
								foreach (LaserManifest laser in lasers)
								{
									if (laser.OutputPortNumber == outputPortCount)
									{
										switch (laser.FiberCode)
										{
											case FiberCode.Singlemode:
											case FiberCode.SinglemodeStrippable:
												int manifestNominalWavelength = laser.NominalWavelength;
												switch (manifestNominalWavelength)
												{
													case 1383:
														stringBuilder.Append('7');
														wavelength6xx1625x--;
														break;

													case 1650:
														stringBuilder.Append('8');
														wavelength6xx1625x--;
														break;
												}
												break;
										}
									}
								}

								// Each remaining off-grid SM wavelength adds one x; 1310 plus an
								// unlisted 1270 gives "2x".
								stringBuilder.Append('x', wavelength6xx1625x);

								if (noWavelengthAtAll)
								{
									stringBuilder.Append("000");
								}
								else
								{
									// Pads with leading zeros to a fixed width: 2 for ports above
									// 0, and on port 0 either 3 (Low, Regular or High power) or 4.
									// Regular power with 1310 and 1550 on port 0 gives "23", one
									// zero is inserted, and the group becomes "-023B". Groups
									// already at or above the width are not padded.
									if (startOfConnectorPart != stringBuilder.Length)
									{
										// We have something coming from here
										int zeroesToAdd = stringBuilder.Length - startOfConnectorPart;

										if (outputPortCount > 0) // There are at least 2 output ports, user wants to see the details
										{
											zeroesToAdd = 2 - zeroesToAdd;
										}
										else
										{
											switch (lasers[0].PowerLevel)
											{
												case PowerLevel.Low:
												case PowerLevel.Regular:
												case PowerLevel.High:
													zeroesToAdd = 3 - zeroesToAdd;
													break;

												default:
													zeroesToAdd = 4 - zeroesToAdd;
													break;
											}
										}
										if (zeroesToAdd > 0)
										{
											stringBuilder.Insert(startOfConnectorPart, "0", zeroesToAdd);
										}

										stringBuilder.Append('B');
										if (!atLeastOneConnectorWithoutOption)
										{
											connectorTypes.Add(connectorType);
											atLeastOneConnectorWithoutOption = true;
										}
									}
									else
									{
										// Nothing was printed for this port, so the dash added for
										// it is taken back off.
										stringBuilder.Remove(stringBuilder.Length - 1, 1);
									}
								}
							} // for (int outputPort...
						} // is SM
					}// is not CWS

					// FC maps to -EI and SC to -EA; other connector types add nothing. Codes
					// appear in order, multimode first, then singlemode.
					foreach (ConnectorType type in connectorTypes)
					{
						switch (type)
						{
							case ConnectorType.FC:
								stringBuilder.Append("-EI");
								break;

							case ConnectorType.SC:
								stringBuilder.Append("-EA");
								break;

							default:
								break;
						}
					}
					// Reports -OPM2 when the second detector has any type other than Unclassified,
					// otherwise -OPM.
					if (powerMeterPresent)
					{
						if (powerMeterDetector2Type != DetectorType.Unclassified)
						{
							stringBuilder.Append("-OPM2");
						}
						else
						{
							stringBuilder.Append("-OPM");
						}
					}
					if (vflPresent)
					{
						stringBuilder.Append("-VFL");
					}
				}

				ModelName = stringBuilder.ToString();

				// Each matching check overwrites ModelName, so a later check wins over an earlier
				// one. Only ModelName changes; Name is still built below.
				if (ftb150Name)
				{
					if (IsSinglemode &&
						IsMultimode &&
						(lasers.Count == 4) &&
						(lasers[0].PowerLevel == PowerLevel.Low) &&
						IsWavelengthPresent(850) &&
						IsWavelengthPresent(1300) &&
						IsWavelengthPresent(1310) &&
						IsWavelengthPresent(1550))
					{
						this.ModelName = "FTB-150-QUAD";
					}

					if (IsSinglemode &&
						(lasers.Count == 2) &&
					   IsWavelengthPresent(1310) &&
					   IsWavelengthPresent(1550))
					{
						switch (lasers[0].PowerLevel)
						{
							case PowerLevel.Low:
								this.ModelName = "FTB-150-ACCESS";
								break;
							case PowerLevel.Regular:
								this.ModelName = "FTB-150-FTTx";
								break;
							case PowerLevel.High:
								this.ModelName = "FTB-150-METRO";
								break;
							case PowerLevel.Ultrahigh:
								this.ModelName = "FTB-150-LH";
								break;
						}
					}

					if (IsSinglemode && (lasers.Count == 3))
					{
						switch (lasers[0].PowerLevel)
						{
							case PowerLevel.Regular:
								if (IsWavelengthPresent(1310) && IsWavelengthPresent(1550) && IsWavelengthPresent(1625))
								{
									this.ModelName = "FTB-150-FTTx";
								}
								if (IsWavelengthPresent(1310) && IsWavelengthPresent(1490) && IsWavelengthPresent(1550))
								{
									this.ModelName = "FTB-150-FTTx";
								}
								break;

							case PowerLevel.High:
								if (IsWavelengthPresent(1310) && IsWavelengthPresent(1550) && IsWavelengthPresent(1625))
								{
									this.ModelName = "FTB-150-METRO";
								}
								break;
						}
					}

					if (IsMultimode && (lasers.Count == 2) && (lasers[0].PowerLevel == PowerLevel.Low) &&
						IsWavelengthPresent(850) && IsWavelengthPresent(1300))
					{
						this.ModelName = "FTB-150-MM";
					}
				}

				stringBuilder.Length = 0;
				stringBuilder.Append("OTDR ");

				bool first = true;
				// Joins nominal wavelengths with '/'. A channel laser appends CWDM and ends the
				// loop. If it is the first laser, first stays true, no unit suffix follows, and
				// Name is "OTDR CWDM".
				foreach (LaserManifest laser in lasers)
				{
					if (laser.Channel)
					{
						stringBuilder.Append("CWDM");
						break;
					}
					else
					{
						if (first)
						{
							first = false;
						}
						else
						{
							stringBuilder.Append('/');
						}
						stringBuilder.Append(laser.NominalWavelength.ToString(CultureInfo.InvariantCulture));
					}
				}

				// The suffix reflects fiber types, so 1310 and 1550 singlemode give "OTDR
				// 1310/1550 nm (SM)". Lasers of neither type get no suffix.
				if (!first)
				{
					if (IsMultimode && IsSinglemode)
					{
						stringBuilder.Append(" nm (MM/SM)");
					}
					else if (IsSinglemode)
					{
						stringBuilder.Append(" nm (SM)");
					}
					else if (IsMultimode)
					{
						stringBuilder.Append(" nm (MM)");
					}
				}
			}
			else
			{
				// No lasers

				if (OccPresent)
				{
					// With no lasers the body is iOCC or 7000D after the casing prefix, and Name
					// ends up equal to ModelName.
					stringBuilder.Append("iOCC");
				}
				else
				{
					stringBuilder.Append("7000D");
				}

				ModelName = stringBuilder.ToString();
			}

			Name = stringBuilder.ToString();
		}

		/// <summary>
		/// Alternative naming that returns true only when it falls back to the generic 400 body.
		/// The caller then replaces both names with the other scheme on family E modules. No casing
		/// prefix is used, and an empty laser list yields "400" but returns false.
		/// </summary>
		internal bool Fill7000DModuleNameNorrazo()
		{
			bool is400 = false;
			StringBuilder stringBuilder = new StringBuilder();

			if (lasers.Count > 0)
			{
				// A special product number gives a fixed body with no connector or VFL suffix,
				// like the other scheme.
				if (NonStandardProductNumber == 788) // FTB-1000-ST41 OLM-74
				{
					stringBuilder.Append("1000-ST41");
				}
				else if (NonStandardProductNumber == 863) // FTB-1000-ST37
				{
					stringBuilder.Append("1000-ST37");
				}
				else if (NonStandardProductNumber == 865) // FTB-1000-SD45
				{
					stringBuilder.Append("1000-SD45");
				}
				else if (NonStandardProductNumber == 1054) // FTB-1000-SD40
				{
					stringBuilder.Append("1000-SD40");
				}
				else
				{
					// Most bodies depend on the first laser's power level plus an exact laser
					// count and wavelength set. Low power with four lasers at 850, 1300, 1310 and
					// 1550 gives 400-MDSD; anything unmatched gives 400 and sets is400.
					switch (lasers[0].PowerLevel)
					{
						case PowerLevel.UltraLow:
							stringBuilder.Append("AXS-100");
							break;

						case PowerLevel.Low:
							if (lasers.Count == 4 && IsWavelengthPresent(850) && IsWavelengthPresent(1300) && IsWavelengthPresent(1310) && IsWavelengthPresent(1550))
							{
								stringBuilder.Append("400-MDSD");
							}
							else if (lasers.Count == 2 && IsWavelengthPresent(1310) && IsWavelengthPresent(1550))
							{
								stringBuilder.Append("400-SD34");
							}
							else if (lasers.Count == 2 && IsWavelengthPresent(850) && IsWavelengthPresent(1300))
							{
								stringBuilder.Append("400-MD26");
							}
							else
							{
								stringBuilder.Append("400");
								is400 = true;
							}
							break;

						case PowerLevel.Regular:
							if (lasers.Count == 2)
							{
								if (IsWavelengthPresent(1310) && IsWavelengthPresent(1550))
								{
									stringBuilder.Append("400-SD37");
								}
								else if (IsWavelengthPresent(1550) && IsWavelengthPresent(1625))
								{
									stringBuilder.Append("400-SD135");
								}
								else
								{
									stringBuilder.Append("400");
									is400 = true;
								}
							}
							else if (lasers.Count == 3)
							{
								if (IsWavelengthPresent(1310) && IsWavelengthPresent(1550) && IsWavelengthPresent(1625))
								{
									stringBuilder.Append("400-ST37");
								}
								else if (IsWavelengthPresent(1310) && IsWavelengthPresent(1490) && IsWavelengthPresent(1550))
								{
									stringBuilder.Append("400-ST137");
								}
								else
								{
									stringBuilder.Append("400");
									is400 = true;
								}
							}
							else
							{
								stringBuilder.Append("400");
								is400 = true;
							}
							break;

						case PowerLevel.High:
							// High power on family E falls back to 400 here, which makes the
							// caller switch to the other naming scheme.
							if (ModuleFamily == ModuleFamily.E)
							{
								stringBuilder.Append("400");
								is400 = true;
							}
							else
							{
								stringBuilder.Append("400-ST41");
							}
							break;

						default:
							stringBuilder.Append("400");
							is400 = true;
							break;
					}

					// Only the first laser's connector is used, with FC giving -EI and SC giving
					// -EA.
					switch (lasers[0].ConnectorType)
					{
						case ConnectorType.FC:
							stringBuilder.Append("-EI");
							break;

						case ConnectorType.SC:
							stringBuilder.Append("-EA");
							break;

						default:
							break;
					}

					if (vflPresent)
						stringBuilder.Append("-VFL");
				}

				ModelName = stringBuilder.ToString();

				// Name lists every laser's nominal wavelength; unlike the other scheme there is no
				// CWDM handling.
				stringBuilder.Length = 0;
				stringBuilder.Append("OTDR ");
				bool first = true;
				foreach (LaserManifest laser in lasers)
				{
					if (first)
					{
						first = false;
					}
					else
					{
						stringBuilder.Append('/');
					}
					stringBuilder.Append(laser.NominalWavelength.ToString(CultureInfo.InvariantCulture));
				}

				if (IsMultimode && IsSinglemode)
				{
					stringBuilder.Append(" nm (MM/SM)");
				}
				else if (IsSinglemode)
				{
					stringBuilder.Append(" nm (SM)");
				}
				else if (IsMultimode)
				{
					stringBuilder.Append(" nm (MM)");
				}
			}
			else
			{
				// No lasers
				stringBuilder.Append("400");
				// With no lasers both names are "400", and is400 stays false.
				ModelName = stringBuilder.ToString();
			}

			Name = stringBuilder.ToString();
			// The caller uses this flag together with the family to decide whether to run the
			// other naming scheme.
			return is400;
		}
		#endregion

	}
}
