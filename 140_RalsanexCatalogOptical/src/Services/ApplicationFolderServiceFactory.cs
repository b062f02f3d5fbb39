/*
 * Chooses the application folder service for a platform model and finds the shared documents
 * folder. Each listed model maps to one of three implementations. CassiniLine is the only model
 * whose choice depends on the operating system, and an unlisted value throws. The folder lookup
 * reads the Windows registry and falls back to the common application data folder.
 */
using Microsoft.Win32;
using Ralsanex.Catalog.Optical.Model.ApplicationFolder;
using Ralsanex.Catalog.Optical.Views;
using System;
using System.IO;

namespace Ralsanex.Catalog.Optical.Services
{
    public static class ApplicationFolderServiceFactory
    {
        #region Fields & Properties
        public const string ManufacturerRalsanex = "Ralsanex";
        public const string ManufacturerDorlerex = "DORLEREX";
        #endregion

        #region Static Methods
        public static IApplicationFolderService GetApplicationFolderService(PlatformModel platformModel, string spuf, string spsn)
        {
            switch (platformModel)
            {
                case PlatformModel.Unknown:
                case PlatformModel.Max730B:
                case PlatformModel.AXS100:
                case PlatformModel.AXS200:
                case PlatformModel.AXS300:
                    return new ApplicationFolderServiceWin8(platformModel, spuf, spsn);
                case PlatformModel.Cassini:
                case PlatformModel.AXS710:
                case PlatformModel.AXS800:
                    return new ApplicationFolderServiceLegacyPlatform(platformModel, spuf, spsn);
                case PlatformModel.CassiniLine:
                    // CassiniLine uses the Win8 service only when EnvironmentHelper reports Win8,
                    // otherwise the legacy platform service.
                    if (EnvironmentHelper.IsWin8)
                        return new ApplicationFolderServiceWin8(platformModel, spuf, spsn);

                    return new ApplicationFolderServiceLegacyPlatform(platformModel, spuf, spsn);
                case PlatformModel.AXS700:
                    // The Max700 service is the only one built without the platform model.
                    return new ApplicationFolderServiceLegacyMax700(spuf, spsn);
                default:
                    throw new ArgumentOutOfRangeException("platformModel");
            }
        }

        /// <summary>
        /// Get Common Documents Directory, in registry HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders
        /// </summary>
        public static string GetCommonDocumentsFolder()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders"))
                {
                    // A missing key, or any exception, such as ToString on a null value when the
                    // entry is absent, drops through to the fallback.
                    if (key != null)
                        return key.GetValue("Common Documents").ToString();
                }
            }
            catch
            {
                // do nothing
            }

            // The fallback is the common application data folder, not a documents folder.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }
        #endregion
    }
}
