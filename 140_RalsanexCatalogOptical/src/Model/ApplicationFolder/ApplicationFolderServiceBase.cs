/*
 * Works out the folders the application uses for measures, settings, test configurations and logs.
 * The abstract base stores the platform model, the manufacturer string and the SPUF and SPSN
 * values passed by each subclass, and exposes the folder paths with protected setters. Each
 * subclass constructor then fills those paths from Windows special folders, combining the
 * manufacturer, SPUF and SPSN in its own layout. In all three layouts LogFolder equals
 * MeasureFolder and the settings folder ends with manufacturer then SPSN. They differ in the root
 * folders and in where test configurations are kept.
 */
using System;
using System.IO;

using Ralsanex.Catalog.Optical.Services;

namespace Ralsanex.Catalog.Optical.Model.ApplicationFolder
{
    internal abstract class ApplicationFolderServiceBase : IApplicationFolderService
    {
        /// <summary>
        /// Subfolder name that the subclasses insert when they build the test configuration paths.
        /// </summary>
        protected const string TestConfigurations = "Test Configurations";
        public PlatformModel PlatformModel { get; private set; }
        public string Manufacturer { get; private set; }
        public string SPUF { get; private set; }
        public string SPSN { get; private set; }

        public string TestConfigurationFolder { get; protected set; }

        public string TestConfigurationImportExportFolder { get; protected set; }

        public string MeasureFolder { get; protected set; }

        public string ApplicationSettingsFolder { get; protected set; }

        public string LogFolder { get; protected set; }
    
        protected ApplicationFolderServiceBase(PlatformModel platformModel, string manufacturer, string spuf, string spsn)
        {
            PlatformModel = platformModel;
            Manufacturer = manufacturer;
            SPUF = spuf;
            SPSN = spsn;
        }
    }

    internal class ApplicationFolderServiceLegacyMax700 : ApplicationFolderServiceBase
    {
        /// <summary>
        /// Fixes the platform model to NGP and uses its own manufacturer string. Test
        /// configurations share the roaming settings folder, and import/export goes under its "Test
        /// Configurations" subfolder and then SPUF.
        /// </summary>
        public ApplicationFolderServiceLegacyMax700(string spuf, string spsn) : base(PlatformModel.NGP, "Ralsanex", spuf, spsn)
        {
            var roamingFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var localDocumentFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            MeasureFolder = Path.Combine(localDocumentFolder, SPUF);
            ApplicationSettingsFolder = Path.Combine(Path.Combine(roamingFolder, Manufacturer), SPSN);
            TestConfigurationFolder = ApplicationSettingsFolder;
            TestConfigurationImportExportFolder = Path.Combine(Path.Combine(TestConfigurationFolder, TestConfigurations), SPUF);
            LogFolder = MeasureFolder;
        }
    }

    internal class ApplicationFolderServiceLegacyPlatform : ApplicationFolderServiceBase
    {
        /// <summary>
        /// Uses the caller's platform model with a different manufacturer string. Measures go under
        /// Documents, then manufacturer, then SPUF. Test configurations go under the all-users
        /// application data folder and then SPUF, with import/export in its "Test Configurations"
        /// subfolder.
        /// </summary>
        public ApplicationFolderServiceLegacyPlatform(PlatformModel platformModel, string spuf, string spsn) : base(platformModel, "DORLEREX", spuf, spsn)
        {
            var roamingFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var localDocumentFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var commonFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            MeasureFolder = Path.Combine(Path.Combine(localDocumentFolder, Manufacturer), SPUF);
            ApplicationSettingsFolder = Path.Combine(Path.Combine(roamingFolder, Manufacturer), SPSN);
            TestConfigurationFolder = Path.Combine(commonFolder, SPUF);
            TestConfigurationImportExportFolder = Path.Combine(TestConfigurationFolder, TestConfigurations);
            LogFolder = MeasureFolder;
        }
    }

    internal class ApplicationFolderServiceWin8 : ApplicationFolderServiceBase
    {
        /// <summary>
        /// Settings use the local, non-roaming application data folder. Test configurations sit in
        /// the common documents folder from ApplicationFolderServiceFactory, under "Test
        /// Configurations" and then SPUF, and import/export uses that same folder.
        /// </summary>
        public ApplicationFolderServiceWin8(PlatformModel platformModel, string spuf, string spsn) : base(platformModel, "Ralsanex", spuf, spsn)
        {
            var localFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var localDocumentFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var commonDocumentFolder = ApplicationFolderServiceFactory.GetCommonDocumentsFolder();

            MeasureFolder = Path.Combine(localDocumentFolder, SPUF);
            ApplicationSettingsFolder = Path.Combine(Path.Combine(localFolder, Manufacturer), SPSN);
            TestConfigurationFolder = Path.Combine(Path.Combine(commonDocumentFolder, TestConfigurations), SPUF);
            TestConfigurationImportExportFolder = TestConfigurationFolder;
            LogFolder = MeasureFolder;
        }
    }
}
