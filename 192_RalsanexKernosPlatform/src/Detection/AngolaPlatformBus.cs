using System;
using System.IO;
using Ralsanex.EepromSections;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Platform bus of the Angola platforms, whose identification EEPROM is mocked by a file
    /// (AngolaPlatformEeprom.bin in the common application data folder, Ralsanex\Detection).
    /// Every access to the file holds the global mutex of Locking.
    /// </summary>
    internal class AngolaPlatformBus : IPlatformBus
    {
        internal static string EepromFilePath
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    @"Ralsanex\Detection\AngolaPlatformEeprom.bin");
            }
        }

        /// <summary>
        /// True when the mocked EEPROM of an Angola platform is present.
        /// </summary>
        public static bool AreServiceAvailable()
        {
            return File.Exists(EepromFilePath);
        }

        public PlatformManifest CreatePlatformManifest()
        {
            FtbPlatformManifest platformManifest = new FtbPlatformManifest();
            EepromSectionCollection sections = GetPlatformEeprom() as EepromSectionCollection;
            EEpromSectionPlatformIdentifier.FillPlatformManifest(platformManifest, sections);
            return platformManifest;
        }

        public object GetPlatformEeprom()
        {
            Locking.AcquireMutex();
            try
            {
                using (FileStream stream = File.OpenRead(EepromFilePath))
                {
                    return EepromSectionCollection.CreateFromStream(stream);
                }
            }
            finally
            {
                Locking.ReleaseMutex();
            }
        }

        public void SetPlatformEeprom(object EepromData)
        {
            if (EepromData == null)
            {
                throw new ArgumentNullException();
            }
            EepromSectionCollection sections = EepromData as EepromSectionCollection;
            if (sections == null)
            {
                throw new ArgumentException("EepromData object type is not supported: " + EepromData.GetType());
            }

            Locking.AcquireMutex();
            try
            {
                using (FileStream stream = File.Create(EepromFilePath))
                {
                    sections.SaveToStream(stream);
                }
            }
            finally
            {
                Locking.ReleaseMutex();
            }
        }
    }
}
