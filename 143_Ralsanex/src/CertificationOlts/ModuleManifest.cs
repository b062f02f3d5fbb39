/*
 * Models a fiber certification module's hardware: an optional power meter, a list of light
 * sources, a VFL flag and the output ports built from the sources. GetBytes packs that description
 * into the additional-information block of an IdentificationEeprom. FillCertificationOltsManifest
 * and FillOtdrManifest read such a block back into the fields. After reading, the fields are
 * turned into a model name and a display name through FillName or FillOtdrName. Both readers
 * rebuild the source list and the power meter manifest in place, so derived properties such as
 * IsMultimode, IsSourcePresent and the names reflect only the last fill.
 */
namespace Ralsanex.CertificationOlts
{
	using System;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Collections.Specialized;
	using System.Security;
	using System.Security.Permissions;
	using System.Runtime.Serialization;
	using Ralsanex.Kernos;
	using Ralsanex.Kernos.Optical;
	using Ralsanex.Kernos.Platform;
	using Ralsanex.Kernos.Platform.Detection;
	using Ralsanex.Kernos.IO.RalleLix;

	/// <summary>
	/// Extends the platform detection manifest with certification-specific parts. It implements
	/// ISerializable through two pairs of overloads, one taking the Kernos serialization wrapper
	/// and one taking the standard SerializationInfo.
	/// </summary>
	[Serializable]
	public class ModuleManifest : Ralsanex.Kernos.Platform.Detection.ModuleManifest, ISerializable
	{
		/// <summary>
		/// Starts empty and is rebuilt by FillOutputPorts. FillOtdrManifest empties it.
		/// </summary>
		private OutputPortCollection outputPortCollection = new OutputPortCollection();
		/// <summary>
		/// Cleared and refilled by each manifest reader. Its count feeds IsSourcePresent and
		/// NumberOfSources, and the count byte written by GetBytes.
		/// </summary>
		private SourceManifestCollection sourceManifestCollection = new SourceManifestCollection();
		/// <summary>
		/// A null value means no power meter: IsPowerMeterPresent tests exactly this, and both
		/// readers set it to null for detector bytes 0 and 255.
		/// </summary>
		private PMManifest pmManifest;
		private bool isCertificationPresent;
		private bool isVflPresent;

		#region CONSTRUCTORS
		/// <summary>
		/// Defaults describe a one-slot module in an AXS casing at connector position 0. An EEPROM
		/// reader overwrites the casing later.
		/// </summary>
		public ModuleManifest(): base()
		{
			this.Casing = ModuleCasing.AXSPlatform;
			this.ConnectorPosition = 0;
			this.SlotCount = 1;
			InstrumentAssemblyName = "Ralsanex.CertificationOlts.Instrument.Instrument360, Version=1.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688";
			InstrumentClassName = "Ralsanex.CertificationOlts.Instrument.CertificationOltsModule";
		}
		#endregion

		#region SERIALIZATION
		/// <summary>
		/// Field initializers run before this body, so any value not read here keeps its initial
		/// state: empty collections, a null power meter and false flags.
		/// </summary>
		[CLSCompliant(false)]
		protected ModuleManifest(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context) : base(info, context)
		{
			if ( info == null ) throw new ArgumentNullException("info");

			try
			{
				// Values are read in the order GetObjectData writes them. A SerializationException
				// stops reading at the failing key, so fields read before it keep their stored
				// values and the rest keep their defaults.
				this.outputPortCollection = (OutputPortCollection)info.GetValue("outputPortCollection", typeof(OutputPortCollection));
				this.sourceManifestCollection = (SourceManifestCollection)info.GetValue("sourceManifestCollection", typeof(SourceManifestCollection));
				this.pmManifest = (PMManifest)info.GetValue("pmManifest", typeof(PMManifest));
				this.isCertificationPresent = info.GetBoolean("isCertificationPresent");
				this.isVflPresent = info.GetBoolean("isVflPresent");
			}
			catch ( SerializationException )
			{
			}
		}

		[CLSCompliant(false)]
		public override void GetObjectData(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context) 
		{
			if ( info == null ) throw new ArgumentNullException("info");

			// The base data goes first. Each key added below must match a key read by the
			// protected constructor, or that field comes back with its default after a round trip.
			base.GetObjectData(info, context);
			info.AddValue("outputPortCollection", this.outputPortCollection);
			info.AddValue("sourceManifestCollection", this.sourceManifestCollection);
			info.AddValue("pmManifest", this.pmManifest);
			info.AddValue("isCertificationPresent", this.isCertificationPresent);
			info.AddValue("isVflPresent", this.isVflPresent);
		}

		/// <summary>
		/// Gives the copy its own collections and power meter manifest, so that changes to a
		/// clone's sources or ports do not reach the original. Casting a null field to ICloneable
		/// yields null, so a missing power meter stays null.
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers ();
			ICloneable clone = (ICloneable)this.outputPortCollection;
			if ( clone != null ) this.outputPortCollection = (OutputPortCollection)clone.Clone();
			clone = (ICloneable)this.sourceManifestCollection;
			if ( clone != null ) this.sourceManifestCollection = (SourceManifestCollection)clone.Clone();
			clone = (ICloneable)this.pmManifest;
			if ( clone != null ) this.pmManifest = (PMManifest)clone.Clone();
		}
		#endregion

		#region PROPERTIES
		public OutputPortCollection OutputPorts
		{
			get{return this.outputPortCollection;}
		}
		public SourceManifestCollection Sources
		{
			get{return this.sourceManifestCollection;}
		}
		public PMManifest PowerMeter
		{
			get{return this.pmManifest;}
			set{this.pmManifest = value;}
		}
		public bool IsCertificationPresent
		{
			get{return this.isCertificationPresent;}
			set{this.isCertificationPresent = value;}
		}
		public bool IsPowerMeterPresent
		{
			get{return this.pmManifest != null;}
		}
		public bool IsSourcePresent
		{
			// This is true as soon as one source exists. FillDorlerexName and FillNorrazoName use
			// it to choose between the OLTS and Power Meter names and between the "35" and "36"
			// prefixes.
			get{return this.sourceManifestCollection.Count > 0;}
		}
		public bool IsVflPresent
		{
			get{return this.isVflPresent;}
			set{this.isVflPresent = value;}
		}
		public bool IsMultimode
		{
			get
			{
				// Returns on the first source with any multimode fiber code. Sources built by
				// FillCertificationOltsManifest only ever get Multimode50 here, from wavelength
				// codes 1 and 2.
				foreach ( SourceManifest manifest in sourceManifestCollection )
				{
					switch ( manifest.FiberCode )
					{
						case FiberCode.Multimode50:
						case FiberCode.Multimode62_5:
						case FiberCode.Multimode100:
						case FiberCode.Multimode980:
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
				// Only the two singlemode codes count. Sources with any other fiber code make
				// neither this nor IsMultimode true.
				foreach ( SourceManifest manifest in sourceManifestCollection )
				{
					switch ( manifest.FiberCode )
					{
						case FiberCode.Singlemode8_3:
						case FiberCode.Singlemode9_3:
							return true;					
					}
				}
				return false;
			}
		}
		public bool IsWavelengthPresent(int nominalWavelength)
		{
			// Compares whole-nanometre values, for example 1550, not metres. The loop stops at the
			// first match, and an empty source list gives false.
			foreach ( SourceManifest manifest in sourceManifestCollection )
			{
				if ( manifest.NominalWavelength == nominalWavelength )
					return true;
			}
			return false;
		}
		public int NumberOfSources{get{return this.sourceManifestCollection.Count;}}
		#endregion
				
		#region METHODS
		public override string ToString()
		{
			// For example, address "3", model "FTB-352-12D-EI", name "Fiber Certification OLTS"
			// and serial "123" format as "3 Name:FTB-352-12D-EI Fiber Certification OLTS S/N:123".
			return string.Format(CultureInfo.CurrentCulture, "{0} Name:{1} {2} S/N:{3}", this.Address, this.ModelName, this.Name, this.SerialNumber);
		}

		/// <summary>
		/// Writes into the EEPROM's existing AdditionalInformation array. A MemoryStream built over
		/// an array cannot grow, so the block must be large enough for every byte written here. The
		/// field order matches what FillCertificationOltsManifest reads.
		/// </summary>
		public byte[] GetBytes()
		{
			IdentificationEeprom eeprom = new IdentificationEeprom();
			eeprom.Id = this.Id;
			eeprom.Version = new System.Version(1, 0);
			eeprom.SerialNumber = this.SerialNumber;
			using ( MemoryStream additionalInformationBytes = new MemoryStream(eeprom.AdditionalInformation) )
			{
				using ( BinaryWriter binaryWriter = new BinaryWriter(additionalInformationBytes, Encoding.ASCII) )
				{
					byte version = 1;
					binaryWriter.Write(version);
					byte casing;
					// The casing codes are the inverse of the reader's switch. Any casing not
					// listed, including Unknown and NotSpecified, is written as 4, the AXS code,
					// so it reads back as AXSPlatform.
					switch ( this.Casing )
					{
						case ModuleCasing.IQ:
							casing = 0;
							break;
						case ModuleCasing.IQS:
							casing = 1;
							break;
						case ModuleCasing.FTB:
							casing = 2;
							break;
						case ModuleCasing.DoubleIQ:
							casing = 3;
							break;
						case ModuleCasing.AXSPlatform:
						default:
							casing = 4;
							break;
					}
					binaryWriter.Write(casing);
					// The model number is stored big-endian, high byte first. For example, 602
					// (0x025A) is written as 0x02 then 0x5A, and the reader rebuilds it with a
					// shift of 8.
					binaryWriter.Write((byte)(this.ModelNumber >> 8));
					binaryWriter.Write((byte)this.ModelNumber);
					binaryWriter.Write(this.HardwareVersion);
					binaryWriter.Write(this.NumberOfSlotAndConnectorPositionByte);
					binaryWriter.Write(this.RequiredInitialPowerByte);
					binaryWriter.Write((byte)this.DevelopmentPhase);

					// FillCertificationOltsManifest reads and discards this byte.
					byte isAlreadyConfiguredAsOltsByte = 1;
					binaryWriter.Write(isAlreadyConfiguredAsOltsByte);

					// A bool is written as a single byte, 1 or 0. The reader keeps only bit 0.
					binaryWriter.Write(this.isVflPresent);

					// The detector byte stays 0 when there is no power meter, and the reader maps
					// 0 back to a null manifest. An unrecognised detector type is written as 1, so
					// it reads back as PM2.
					byte detectorTypeByte = 0;
					if ( this.IsPowerMeterPresent )
					{
						switch ( this.pmManifest.DetectorType )
						{
							case DetectorType.PM3:
								detectorTypeByte = 2;
								break;
							case DetectorType.PM2X:
								detectorTypeByte = 3;
								break;
							case DetectorType.PM5:
								detectorTypeByte = 4;
								break;
							case DetectorType.PM2:
							default:
								detectorTypeByte = 1;
								break;
						}
					}
					binaryWriter.Write(detectorTypeByte);
					// Convert.ToByte throws an OverflowException above 255. Only the first four
					// sources get a configuration byte below, although this count byte holds the
					// full count.
					binaryWriter.Write(System.Convert.ToByte(this.NumberOfSources));

					for ( byte i = 0; i < 4; ++i ) //this loop will always run 4 times, once for each possible light source,
						//if a source does not exist, then a zero byte is written
					{
						if ( i < this.NumberOfSources )
						{
							SourceManifest sourceManifest = this.sourceManifestCollection[i];
							// The three sections pack one byte. For example, a 1550 nm laser with
							// FC_APC gives wavelength 5, source type 2 shifted to bits 4-5 (32)
							// and connector 2 shifted to bits 6-7 (128), so Data is 165 (0xA5).
							BitVector32 sourceConfigurationFlags = new BitVector32(0); //all zeroes at this point
							// The codes 1 to 6 match the wavelengths that
							// FillCertificationOltsManifest assigns back. Code 0 has no case in
							// the reader, so such a source reads back with whatever fiber code and
							// wavelength a new SourceManifest holds.
							switch ( sourceManifest.NominalWavelength )
							{
								case 850:
									sourceConfigurationFlags[ModuleManifest.WavelengthSection] = 1;
									break;
								case 1300:
									sourceConfigurationFlags[ModuleManifest.WavelengthSection] = 2;
									break;
								case 1310:
									sourceConfigurationFlags[ModuleManifest.WavelengthSection] = 3;
									break;
								case 1490:
									sourceConfigurationFlags[ModuleManifest.WavelengthSection] = 4;
									break;
								case 1550:
									sourceConfigurationFlags[ModuleManifest.WavelengthSection] = 5;
									break;
								case 1625:
									sourceConfigurationFlags[ModuleManifest.WavelengthSection] = 6;
									break;
								default: //that shouldn't happen
									sourceConfigurationFlags[ModuleManifest.WavelengthSection] = 0;
									break;
							}
							switch ( sourceManifest.SourceType )
							{
								case SourceType.Led:
									sourceConfigurationFlags[ModuleManifest.SourceTypeSection] = 1;
									break;
								case SourceType.Laser:
									sourceConfigurationFlags[ModuleManifest.SourceTypeSection] = 2;
									break;
								default:
									sourceConfigurationFlags[ModuleManifest.SourceTypeSection] = 0;
									break;
							}
							// Only FC_PC and FC_APC survive the round trip. Any other connector is
							// written as 0 and reads back as NotSpecified.
							switch ( sourceManifest.ConnectorType )
							{
								case ConnectorType.FC_PC:
									sourceConfigurationFlags[ModuleManifest.ConnectorTypeSection] = 1;
									break;
								case ConnectorType.FC_APC:
									sourceConfigurationFlags[ModuleManifest.ConnectorTypeSection] = 2;
									break;
								default:
									sourceConfigurationFlags[ModuleManifest.ConnectorTypeSection] = 0;
									break;
							}
							binaryWriter.Write(System.Convert.ToByte(sourceConfigurationFlags.Data));
						}
						else
						{
							binaryWriter.Write((byte)0);
						}
					}
				}
			}
			return eeprom.GetBytes();
		}

		/// <summary>
		/// The version byte is read but not used. The certification fields are then decoded in the
		/// same order GetBytes wrote them. FillName runs after the stream is closed, so the names
		/// are built from the decoded casing, power meter and sources.
		/// </summary>
		internal void FillCertificationOltsManifest(IdentificationEeprom moduleEeprom, Ralsanex.Kernos.Platform.Manufacturer platformManufacturer)
		{
			using ( MemoryStream memoryStream = new MemoryStream(moduleEeprom.AdditionalInformation) )
			{
				BinaryReader binaryReader = new BinaryReader(memoryStream, Encoding.ASCII);
				byte version = binaryReader.ReadByte();
				byte casing = binaryReader.ReadByte();
				switch ( casing )
				{
					case 0:
						this.Casing = ModuleCasing.IQ;
						break;
					case 1:
						this.Casing = ModuleCasing.IQS;
						break;
					case 2:
						this.Casing = ModuleCasing.FTB;
						break;
					case 3:
						this.Casing = ModuleCasing.DoubleIQ;
						break;
					case 4:
						this.Casing = ModuleCasing.AXSPlatform;
						break;
					case 5:
						this.Casing = ModuleCasing.Unknown;
						break;
					default:
						this.Casing = ModuleCasing.NotSpecified;
						break;
				}
				// C# evaluates operands left to right, so the first byte read becomes the high
				// byte. The bytes 0x02 and 0x5A give 602.
				this.ModelNumber = binaryReader.ReadByte() << 8 | binaryReader.ReadByte();
				this.HardwareVersion = binaryReader.ReadByte();
				this.NumberOfSlotAndConnectorPositionByte = binaryReader.ReadByte();
				this.RequiredInitialPowerByte = binaryReader.ReadByte();
				this.DevelopmentPhase = (DevelopmentPhase)binaryReader.ReadByte();

				// Skips the configuration byte that GetBytes always writes as 1.
				binaryReader.ReadByte();

				//VFL
				byte isVflPresentByte = binaryReader.ReadByte();
				if ( isVflPresentByte != Byte.MaxValue ) //for the hardware test, the instrument could not read the EEPROM, so all bytes are 255, this is like 'no certification'
				{
					this.isVflPresent = ( isVflPresentByte & 1 ) == 1;
				}

				//PM
				byte detectorTypeByte = binaryReader.ReadByte();
				// A power meter and certification go together: a detector byte of 0 or 255 clears
				// both. Any other value creates a manifest, and codes 5 to 254 give
				// DetectorType.Unknown.
				if ( detectorTypeByte == 0 || detectorTypeByte == byte.MaxValue )
				{
					this.pmManifest = null;
					this.isCertificationPresent = false;
				}
				else
				{
					this.pmManifest = new PMManifest();
					switch ( detectorTypeByte )
					{
						case 1:
							this.pmManifest.DetectorType = DetectorType.PM2;
							break;
						case 2:
							this.pmManifest.DetectorType = DetectorType.PM3;
							break;
						case 3:
							this.pmManifest.DetectorType = DetectorType.PM2X;
							break;
						case 4:
							this.pmManifest.DetectorType = DetectorType.PM5;
							break;
						default:
							this.pmManifest.DetectorType = DetectorType.Unknown;
							break;
					}
					this.FillDefaultWavelengths();
					this.isCertificationPresent = true;
				}

				//SOURCES
				this.sourceManifestCollection.Clear();
				byte numberOfLightSources = binaryReader.ReadByte();
				if ( numberOfLightSources != byte.MaxValue )
				{
					for ( int i = 0; i < numberOfLightSources; ++i )
					{
						SourceManifest sourceManifest = new SourceManifest();
						// Each byte is split with the same sections GetBytes used. For example,
						// 0x45 (69) gives wavelength 5 (1550 nm, singlemode), source type 0
						// (Unknown) and connector 1 (FC_PC).
						BitVector32 sourceConfigurationFlags = new BitVector32(binaryReader.ReadByte());
						switch ( sourceConfigurationFlags[ModuleManifest.WavelengthSection] )
						{
							case 1:
								sourceManifest.FiberCode = FiberCode.Multimode50;
								sourceManifest.Wavelength = 850e-9;
								break;
							case 2:
								sourceManifest.FiberCode = FiberCode.Multimode50;
								sourceManifest.Wavelength = 1300e-9;
								break;
							case 3:
								sourceManifest.FiberCode = FiberCode.Singlemode9_3;
								sourceManifest.Wavelength = 1310e-9;
								break;
							case 4:
								sourceManifest.FiberCode = FiberCode.Singlemode9_3;
								sourceManifest.Wavelength = 1490e-9;
								break;
							case 5:
								sourceManifest.FiberCode = FiberCode.Singlemode9_3;
								sourceManifest.Wavelength = 1550e-9;
								break;
							case 6:
								sourceManifest.FiberCode = FiberCode.Singlemode9_3;
								sourceManifest.Wavelength = 1625e-9;
								break;
						}
						switch ( sourceConfigurationFlags[ModuleManifest.SourceTypeSection] )
						{
							case 1:
								sourceManifest.SourceType = SourceType.Led;
								break;
							case 2:
								sourceManifest.SourceType = SourceType.Laser;
								break;
							default:
								sourceManifest.SourceType = SourceType.Unknown;
								break;
						}
						switch ( sourceConfigurationFlags[ModuleManifest.ConnectorTypeSection] )
						{
							case 1:
								sourceManifest.ConnectorType = ConnectorType.FC_PC;
								break;
							case 2:
								sourceManifest.ConnectorType = ConnectorType.FC_APC;
								break;
							default:
								sourceManifest.ConnectorType = ConnectorType.NotSpecified;
								break;
						}
						this.sourceManifestCollection.Add(sourceManifest);
					}
					this.FillOutputPorts();
				}
			}
			this.FillName(platformManufacturer);
		}

		/// <summary>
		/// Reads the same leading header as the certification format. An OTDR block never yields
		/// sources, VFL or certification; only the power meter is taken from the byte at the
		/// skipped-to position.
		/// </summary>
		internal void FillOtdrManifest(IdentificationEeprom moduleEeprom, Manufacturer platformManufacturer)
		{
			using ( MemoryStream memoryStream = new MemoryStream(moduleEeprom.AdditionalInformation) )
			{
				BinaryReader binaryReader = new BinaryReader(memoryStream, Encoding.ASCII);
				byte version = binaryReader.ReadByte();
				byte casing = binaryReader.ReadByte();
				switch ( casing )
				{
					case 0:
						this.Casing = ModuleCasing.IQ;
						break;
					case 1:
						this.Casing = ModuleCasing.IQS;
						break;
					case 2:
						this.Casing = ModuleCasing.FTB;
						break;
					case 3:
						this.Casing = ModuleCasing.DoubleIQ;
						break;
					case 4:
						this.Casing = ModuleCasing.AXSPlatform;
						break;
					case 5:
						this.Casing = ModuleCasing.Unknown;
						break;
					default:
						this.Casing = ModuleCasing.NotSpecified;
						break;
				}

				this.ModelNumber = binaryReader.ReadByte() << 8 | binaryReader.ReadByte();

				this.HardwareVersion = binaryReader.ReadByte();
				this.NumberOfSlotAndConnectorPositionByte = binaryReader.ReadByte();
				this.RequiredInitialPowerByte = binaryReader.ReadByte();
				this.DevelopmentPhase = (DevelopmentPhase)binaryReader.ReadByte();

				binaryReader.ReadBytes(19); //skip to 8 + 19 = 27

				byte detectorTypeByte = binaryReader.ReadByte();
				if ( detectorTypeByte == 0 || detectorTypeByte == byte.MaxValue )
				{
					this.pmManifest = null;
				}
				else
				{
					this.pmManifest = new PMManifest();
					switch ( detectorTypeByte )
					{
						case 1:
							this.pmManifest.DetectorType = DetectorType.PM2;
							break;
						case 2:
							this.pmManifest.DetectorType = DetectorType.PM3;
							break;
						case 3:
							this.pmManifest.DetectorType = DetectorType.PM2X;
							break;
						case 4:
							this.pmManifest.DetectorType = DetectorType.PM5;
							break;
						default:
							this.pmManifest.DetectorType = DetectorType.Unknown;
							break;
					}
					this.FillDefaultWavelengths();
				}

				// These are reset whether or not a power meter was found, so IsSourcePresent,
				// IsMultimode and IsSinglemode are all false after an OTDR fill.
				this.isCertificationPresent = false;
				this.isVflPresent = false;
				this.sourceManifestCollection.Clear();
				this.outputPortCollection.Clear();
			}
			this.FillOtdrName();
		}

		private void FillOtdrName()
		{
			StringBuilder name = new StringBuilder();
			// Casings without a case here, DoubleIQ included, fall to the AXS-720 name.
			switch ( this.Casing )
			{
				case ModuleCasing.FTB:
					name.Append("FTB-720");
					break;
				case ModuleCasing.IQ:
					name.Append("IQ-720");
					break;
				case ModuleCasing.IQS:
					name.Append("IQS-720");
					break;
				case ModuleCasing.AXSPlatform:
				default:
					name.Append("AXS-720");
					break;
			}
			if ( pmManifest != null )
			{
				// The suffix digit does not follow the enum name. For example, PM3 gives "-PM2"
				// and PM5 gives "-PM3", matching the digits FillDorlerexName uses. Any other
				// detector type adds no suffix.
				switch ( this.pmManifest.DetectorType )
				{
					case DetectorType.PM3:
						name.Append("-PM2");
						break;
					case DetectorType.PM2X:
						name.Append("-PM2X");
						break;
					case DetectorType.PM5:
						name.Append("-PM3");
						break;
					case DetectorType.PM2:
						name.Append("-PM1");
						break;
				}
			}
			this.ModelName = name.ToString();
			// The display name is fixed and does not depend on the power meter.
			this.Name = "OTDR Power Meter";
		}

		public void FillName(Ralsanex.Kernos.Platform.Manufacturer platformManufacturer)
		{
			// Only the Norrazo manufacturer gets the Norrazo naming scheme. Every other value, the
			// default one included, uses FillDorlerexName.
			if ( platformManufacturer == Kernos.Platform.Manufacturer.Norrazo )
				FillNorrazoName();
			else
				FillDorlerexName();
		}

		/// <summary>
		/// The model name is built in this order: casing prefix, power meter code, multimode group,
		/// singlemode group, plug type, then VFL. For example, an FTB with a PM3, sources at
		/// 850/1300 multimode and 1310/1550 singlemode, and FC_PC connectors gives
		/// "FTB-352-12D-23BL-EI".
		/// </summary>
		private void FillDorlerexName()
		{
			StringBuilder name = new StringBuilder();
			switch ( this.Casing )
			{
				case ModuleCasing.FTB:
					name.Append("FTB-");
					break;
				case ModuleCasing.IQ:
					name.Append("IQ-");
					break;
				case ModuleCasing.IQS:
					name.Append("IQS-");
					break;
				case ModuleCasing.AXSPlatform:
				default:
					name.Append("AXS-");
					break;
			}
			if ( this.IsPowerMeterPresent )
			{
				// "35" marks a power meter with sources and "36" a power meter alone. Without a
				// power meter the text "350 Series" is used and no detector digit follows.
				if ( this.IsSourcePresent )
					name.Append("35");
				else
					name.Append("36");
				switch ( this.pmManifest.DetectorType )
				{
					case DetectorType.PM3:
						name.Append("2");
						break;
					case DetectorType.PM2X:
						name.Append("2X");
						break;
					case DetectorType.PM5:
						name.Append("3");
						break;
					case DetectorType.PM2:
						name.Append("1");
						break;
					default: //that shouldn't happen
						name.Append("0");
						break;
				}
			}
			else
				name.Append("350 Series");

			if ( this.IsMultimode )
			{
				name.Append('-');
				// Slots fix the digit order regardless of the source order. Duplicate wavelengths
				// set the same slot once. Each other multimode wavelength adds one 'x' after the
				// digits, so 850 plus a 980 nm source gives "-1xD".
				char[] nameFragment = new char[]{' ', ' ', ' '}; //index 0 - not used, index 1 - 850nm, index 2 - 1300nm
				int multimodeOthers = 0;
				foreach ( SourceManifest sourceManifest in this.sourceManifestCollection )
				{
					switch ( sourceManifest.FiberCode )
					{
						case FiberCode.Multimode50:
						case FiberCode.Multimode62_5:
						case FiberCode.Multimode100:
						case FiberCode.Multimode980:
							switch ( sourceManifest.NominalWavelength )
							{
								case 850:
									nameFragment[1] = '1';
									break;
								case 1300:
									nameFragment[2] = '2';
									break;
								default:
									++multimodeOthers;
									break;
							}
							break;
					}
				}
				foreach ( char c in nameFragment )
				{
					if ( c != ' ' )
						name.Append(c);
				}
				name.Append('x', multimodeOthers);
				name.Append('D');
			}
			if ( this.IsSinglemode )
			{
				name.Append('-');
				// Digits come out in slot order 2, 3, 4, 5, so 1490 nm is appended last. For
				// example, 1310, 1490 and 1550 give "-235BL".
				char[] nameFragment = new char[]{' ', ' ', ' ', ' ', ' ', ' ' }; //index 0 and 1 - not used, index 2 - 1310nm, index 3 - 1550nm, index 4 - 1625, index 5 - 1490nm
				int singlemodeOthers = 0;
				foreach ( SourceManifest sourceManifest in this.sourceManifestCollection )
				{
					switch ( sourceManifest.FiberCode )
					{
						case FiberCode.Singlemode8_3:
						case FiberCode.Singlemode9_3:
							switch ( sourceManifest.NominalWavelength )
							{
								case 1310:
									nameFragment[2] = '2';
									break;
								case 1490:
									nameFragment[5] = '5';
									break;
								case 1550:
									nameFragment[3] = '3';
									break;
								case 1625:
									nameFragment[4] = '4';
									break;
								default:
									++singlemodeOthers;
									break;
							}
							break;
					}
				}
				foreach ( char c in nameFragment )
				{
					if ( c != ' ' )
						name.Append(c);
				}
				name.Append('x', singlemodeOthers);
				name.Append("BL");
			}

			if ( this.sourceManifestCollection.Count > 0 )
			{
				string plugType = string.Empty;
				// Only the first source's connector chooses the suffix. Connector types not listed
				// in either group leave plugType empty, so nothing is appended.
				switch ( this.sourceManifestCollection[0].ConnectorType )
				{
					case ConnectorType.FC_PC:
					case ConnectorType.UCC:
					case ConnectorType.DIN_INT:
					case ConnectorType.DIN_PC:
					case ConnectorType.Unknown:
						plugType = "-EI";
						break;
					case ConnectorType.FC_APC:
					case ConnectorType.DIN_APC:
					case ConnectorType.SC_APC:
						plugType = "-EA";
						break;
				}
				name.Append(plugType);
			}
			if ( this.isVflPresent )
				name.Append("-VFL");
            
			this.ModelName = name.ToString();

			// Setting Length to 0 reuses the builder for the display name.
			name.Length = 0;
			name.Append("Fiber Certification");
			if ( this.IsSourcePresent )
				name.Append(" OLTS");
			else
				name.Append(" Power Meter");
			this.Name = name.ToString();
		}

		/// <summary>
		/// Example: a power meter with both multimode and singlemode sources gives
		/// "OT-613QD-MOD-C". Without a power meter, "OT-600 Series" is followed directly by the
		/// fiber code, if there is one, and then "-MOD-C".
		/// </summary>
		private void FillNorrazoName()
		{
			StringBuilder name = new StringBuilder();
			if ( this.IsPowerMeterPresent )
			{
				if ( this.IsSourcePresent )
					name.Append("OT-61");
				else
					name.Append("OM-610");
			}
			else
			{
				name.Append("OT-600 Series");
			}

			if ( this.IsMultimode && this.IsSinglemode )
				name.Append("3QD");
			else if ( this.IsMultimode ) 
				name.Append("1MD");
			else if ( this.IsSinglemode )
				name.Append("2SD");

			name.Append("-MOD-C");
			this.ModelName = name.ToString();

			name.Length = 0;
			name.Append("Fiber Certification");
			if ( this.IsSourcePresent )
				name.Append(" OLTS");
			else
				name.Append(" Power Meter");
			this.Name = name.ToString();
		}

		/// <summary>
		/// The six defaults are the wavelengths the source byte format can encode. The CWDM list
		/// holds 18 values, spaced 20 nm apart from 1270 nm to 1610 nm. Without a power meter,
		/// nothing is set.
		/// </summary>
		public void FillDefaultWavelengths()
		{
			if ( this.pmManifest != null )
			{
				this.pmManifest.DefaultWavelengths = new double[]{850e-9, 1300e-9, 1310e-9, 1490e-9, 1550e-9, 1625e-9};
				this.pmManifest.CwdmDefaultWavelengths = new double[]{1270e-9, 1290e-9, 1310e-9, 1330e-9, 1350e-9, 1370e-9, 
																		 1390e-9, 1410e-9, 1430e-9, 1450e-9, 1470e-9, 1490e-9,
																		 1510e-9, 1530e-9, 1550e-9, 1570e-9, 1590e-9, 1610e-9};
			}
		}

		/// <summary>
		/// One template port is renamed and cloned for each entry, so every entry is a separate
		/// object. When both fiber types exist, the multimode port is index 0 and the singlemode
		/// port is index 1.
		/// </summary>
		public void FillOutputPorts()
		{
			this.outputPortCollection.Clear();
			OutputPort outputPort = new OutputPort();
			if ( this.IsMultimode )
			{
				outputPort.Name = "MM Source";
				this.outputPortCollection.Add((OutputPort)outputPort.Clone());
			}
			if ( this.IsSinglemode )
			{
				outputPort.Name = "SM Source";
				this.outputPortCollection.Add((OutputPort)outputPort.Clone());
			}
			foreach ( SourceManifest sourceManifest in this.sourceManifestCollection )
			{
				// Singlemode sources point at index 1 only when a multimode port occupies index 0.
				// Otherwise their OutputPortIndex is left unchanged, and multimode sources are
				// never touched.
				if ( sourceManifest.FiberCode == FiberCode.Singlemode8_3 || sourceManifest.FiberCode == FiberCode.Singlemode9_3 )
				{
					if ( this.IsMultimode )
						sourceManifest.OutputPortIndex = 1;
				}
			}
		}

		#endregion

		#region Serializable
		/// <summary>
		/// Wraps the standard SerializationInfo so that the Kernos-based constructor does all of
		/// the reading.
		/// </summary>
		protected ModuleManifest(SerializationInfo info, StreamingContext context) : this(new Ralsanex.Kernos.SerializationInfoWrapper(info), context)
		{
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// Forwards to the Kernos overload, so both serialization paths write the same keys.
			GetObjectData(new Ralsanex.Kernos.SerializationInfoWrapper(info), context);
		}
		#endregion

        

		#region BitVectorSections

		/// <summary>
		/// A mask of 15 reserves four bits, so wavelength codes 0 to 15 fit. Each following section
		/// starts after the previous one, which together makes exactly one byte.
		/// </summary>
		internal static readonly BitVector32.Section WavelengthSection = BitVector32.CreateSection((short)15); //bits 0-3 describe the wavelength
		internal static readonly BitVector32.Section SourceTypeSection = BitVector32.CreateSection((short)3, ModuleManifest.WavelengthSection);//bits 4-5 describe the source type
		internal static readonly BitVector32.Section ConnectorTypeSection = BitVector32.CreateSection((short)3, ModuleManifest.SourceTypeSection);//bits 6-7 describe the connector type
		#endregion		

	}
}
