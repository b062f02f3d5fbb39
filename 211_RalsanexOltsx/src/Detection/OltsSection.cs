/*
 * Reads and writes the module's sources and ORL flag as one EEPROM section with a fixed id and a
 * single supported version. The binary layout is a 16-bit source count, then per source a 16-bit
 * wavelength in nanometers, 16-bit fiber-type flags and a connector-type byte, then one ORL byte.
 * Reading and writing must keep this exact order. The nested factory creates instances for this
 * section id.
 */
using System;
using Ralsanex.EepromSections;

namespace Ralsanex.Oltsx.Detection
{
	[Serializable]
	[CLSCompliant(false)]
	public class OltsSection : BaseEepromSection
	{
		public const int DefaultSectionId = 13712;

		public static readonly System.Version LatestVersion = new System.Version(1, 0);
		
		private SourceManifestCollection sources;
		private bool orlSupported;

		public OltsSection(EepromSectionHeader headerEepromSection)
			: base(headerEepromSection)
		{
			this.SupportedVersions = new System.Version[] { LatestVersion };
			this.sources = new SourceManifestCollection();
		}

		protected override void InternalReadCoreSectionFromStream(System.IO.Stream inputStream)
		{
			// check driver/eeprom version to ensure we can support it
			if (this.HeaderSection.CurrentVersion.Major != LatestVersion.Major)
			{
				throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
			}
			else if (this.HeaderSection.CurrentVersion < LatestVersion)
			{
				throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
			}

			EepromDataReader reader = new EepromDataReader(inputStream);
			
			short numSources = reader.ReadInt16();
			// Cleared first so reading the same section twice replaces the list instead of
			// appending to it.
			this.sources.Clear();
			for (int s = 0; s < numSources; ++s)
			{
				SourceManifest source = new SourceManifest();
				// Stored whole nanometers become meters, e.g. 1310 turns into 1.31e-6.
				source.Wavelength = reader.ReadUInt16() / 1.0e9;
				source.FiberTypes = (FiberTypes)(reader.ReadUInt16());
				source.ConnectorType = (Kernos.Optical.ConnectorType)(reader.ReadByte());
				this.sources.Add(source);
			}

			// read new section data
			this.orlSupported = (reader.ReadByte() != 0);
		}

		protected override void InternalWriteCoreSectionToStream(System.IO.Stream outputStream)
		{
			EepromDataWriter writer = new EepromDataWriter(outputStream);
		
			// only write if we are allowed to upgrade to the latest version
			if (this.HeaderSection.UpgradeVersion >= OltsSection.LatestVersion)
			{
				short numSources = (short)this.sources.Count;
				writer.WriteInt16(numSources);
				for (int s = 0; s < numSources; ++s)
				{
					// Rounds rather than truncates: 1.31e-6 * 1e9 can land just below 1310 in
					// floating point and would otherwise be written as 1309.
					writer.WriteUInt16((UInt16)Math.Round(this.sources[s].Wavelength * 1E9));
					writer.WriteUInt16((UInt16)this.sources[s].FiberTypes);
					writer.WriteByte((byte)this.sources[s].ConnectorType);
				}

				// write new section data
				writer.WriteByte(this.orlSupported ? (byte)1 : (byte)0);
			}
		}

		public SourceManifestCollection Sources
		{
			get
			{
				return this.sources;
			}
			set
			{
				if (value == null) throw new ArgumentNullException();

				this.sources = value;
			}
		}

		public bool OrlSupported
		{
			get
			{
				return this.orlSupported;
			}
			set
			{
				this.orlSupported = value;
			}
		}

		public static EepromSectionFactory GetFactory()
		{
			return new Factory();
		}

		[Serializable]
		public class Source
		{
			public Source()
			{
			}
		}

		private class Factory : EepromSectionFactory
		{
			public Factory()
				: base(OltsSection.DefaultSectionId, OltsSection.LatestVersion)
			{
			}

			protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
			{
				return new OltsSection(headerEepromSection);
			}
		}
	}
}
