/*
 * Reads and writes platform identification data through the FTB control EEPROM service, where the
 * EEPROM image is a sequence of sections. GetPlatformEeprom parses the whole buffer into a section
 * collection, and CreatePlatformManifest picks the identification section from it.
 * SetPlatformEeprom serializes a collection back into the buffer. The constructor throws unless
 * the EEPROM service is reported available, so callers check AreServiceAvailable first.
 */
using System;
using Ralsanex.EepromSections;
using System.IO;
using Ralsanex.Platform.FtbControlAccess;
using Microsoft.Win32;


namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Platform bus reached through the FTB control EEPROM service instead of the Dorlerex bus.
    /// </summary>
    class SmBusPlatformBus : IPlatformBus
    {
        #region Ctor

        /// <summary>
        /// Static check that can be used before any instance exists; it reports what the EC class
        /// says about the EEPROM service.
        /// </summary>
        public static Boolean AreServiceAvailable()
		{
			return FTB1EC.AreEepromServiceAvailable();
		}

        public SmBusPlatformBus()
        {
			if (!SmBusPlatformBus.AreServiceAvailable())
			{
				throw new NotSupportedException("Cannot create a new instance. SmBus services are not available. Call 'AreServiceAvailable()' method before creating a new instance");
			}
        }

        /// <summary>
        /// Section 0x3001 holds identification; if it is absent, the manifest comes back with no
        /// fields set. Ids 0x6008 and 0x6009 get fixed model names, and other Ids use the model
        /// name stored in the section.
        /// </summary>
        public PlatformManifest CreatePlatformManifest()
        {
            EepromSectionCollection platformEepromSections =
                GetPlatformEeprom() as EepromSectionCollection;

            FtbPlatformManifest ftbPlatformManifest = new FtbPlatformManifest();

            IdentificationEepromSection identificationEepromSection =
                platformEepromSections.GetSectionById(0x3001)
                    as IdentificationEepromSection;

            if (identificationEepromSection != null)
            {
                ftbPlatformManifest.Id = identificationEepromSection.FamilyID;
                switch (ftbPlatformManifest.Id)
                {
                    case 0x6008:
                        ftbPlatformManifest.ModelName = "FTB-1";
                        break;

                    case 0x6009:
                        ftbPlatformManifest.ModelName = "MAX-700";
                        break;

                    default:
                        ftbPlatformManifest.ModelName =
                            identificationEepromSection.ModelName;
                        break;
                }

                // Name and serial number are copied only when non-null, so the manifest keeps its
                // defaults otherwise.
                if (identificationEepromSection.ModelShortName != null)
                {
                    ftbPlatformManifest.Name =
                        identificationEepromSection.ModelShortName;
                }

                if (identificationEepromSection.SerialNumber != null)
                {
                    ftbPlatformManifest.SerialNumber =
                        identificationEepromSection.SerialNumber;
                }

                // Manufacturer codes other than 0 and 1 are treated as Dorlerex.
                switch (identificationEepromSection.Manufacturer)
                {
                    case 0:
                        ftbPlatformManifest.Manufacturer =
                            Manufacturer.Dorlerex;
                        break;

                    case 1:
                        ftbPlatformManifest.Manufacturer =
                            Manufacturer.Norrazo;
                        break;

                    default:
                        ftbPlatformManifest.Manufacturer =
                            Manufacturer.Dorlerex;
                        break;
                }

                F1EepromAccess f1EepromAccess = F1EepromAccess.GetInstance();

                // The version strings come from the EEPROM access singleton and are parsed by
                // Version, which throws if a string is not in dotted numeric form.
                ftbPlatformManifest.ECVersion =
                    new Version(f1EepromAccess.EcVersion);

                ftbPlatformManifest.AslVersion =
                    new Version(f1EepromAccess.BiosVersion);
            }

            return ftbPlatformManifest;

        }

        private UInt32 GetMdiVersion()
        {
            String mdiVersion = null;

            using (RegistryKey ralsanexKey =
                Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ralsanex"))
            {
                if (ralsanexKey != null)
                {
                    mdiVersion =
                        ralsanexKey.GetValue("MDI Version") as String;
                }
            }

            UInt32 versionValue = 0xFFFFFFFF;

            if (mdiVersion != null)
            {
                String[] mdiVersionParts = mdiVersion.Split('.');

                if (mdiVersionParts.Length == 4)
                {
                    try
                    {
                        UInt32 majorVersion =
                            UInt32.Parse(mdiVersionParts[0]);

                        UInt32 minorVersion =
                            UInt32.Parse(mdiVersionParts[1]);

                        UInt32 subMinorVersion =
                            UInt32.Parse(mdiVersionParts[2]);

                        UInt32 revision =
                            UInt32.Parse(mdiVersionParts[3]);

                        versionValue = (majorVersion << 24) +
                            (minorVersion << 16) + (subMinorVersion << 8) +
                                revision;
                    }
                    catch (FormatException)
                    {
                    }
                }
            }

            return versionValue;
        }

        #endregion

        #region IPlatformBus Members
        /// <summary>
        /// Wraps the current EEPROM buffer in a memory stream and parses every section from it. The
        /// stream is disposed once parsing finishes.
        /// </summary>
        public Object GetPlatformEeprom()
        {
            EepromSectionCollection sections;

            using (MemoryStream memoryStream =
                new MemoryStream(F1EepromAccess.GetInstance().Buffer))
            {
                sections =
                    EepromSectionCollection.CreateFromStream(memoryStream);
            }

            return sections;
        }

        /// <summary>
        /// Only an EepromSectionCollection is accepted. It is serialized into a fresh memory
        /// stream, and the full byte array replaces the EEPROM buffer in one assignment.
        /// </summary>
        public void SetPlatformEeprom( Object EepromData )
        {
            if (EepromData == null)
            {
                throw new ArgumentNullException();
            }

            EepromSectionCollection sections =
                EepromData as EepromSectionCollection;

            if (!(EepromData is EepromSectionCollection))
            {
                throw new ArgumentException("EepromData object type is not supported: " + EepromData.GetType());
            }

            MemoryStream memoryStream = new MemoryStream();

            sections.SaveToStream(memoryStream);

            F1EepromAccess.GetInstance().Buffer =
                memoryStream.ToArray();
        }

        #endregion
    }
}
