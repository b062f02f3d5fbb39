/*
 * Describes one software package: its identity (SPON, SPSN and GUID), its version and package
 * type, which setup files are present, and its installed and selected state. It also holds the
 * package's dependencies on other products, on system images and on Windows services. Those three
 * lists are exposed as get-only arrays and can grow only through their Add methods.
 */
using System;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Interface containing Product Information relavent to Software Package
    /// </summary>
    public interface IProductInformation
    {
        string FileName { get; set; }
        string ManifestIdentification { get; set; }
        int ManifestIdentificationVersion { get; set; }
        int RequiredLicensingSystemVersion { get; set; }
        DateTime ProductReleaseDate { get; set; }
       
        string Manufacturer { get; set; }
        IBaseLineInformation SPBaselineInfo { get; set; }
        string SPON { get; set; }
        string SPSN { get; set; }
        bool ExeFilePresent { get; set; }
        bool MsiFilePresent { get; set; }
        bool CabFilePresent { get; set; }
        bool PrqFilePresent { get; set; }

        string PrqFilenameRequired { get; set; }

        string MsiFilenameRequired { get; set; }

        IProductVersion ProductVersion { get; set; }
        PackageType SPPackageType { get; set; }
        int SPVersion { get; set; }
        string SPHotFix { get; set; }
        string SPNonStandard { get; set; }
        bool isProductMarked{get;set;}
        bool IsProductInstalled { get; set; }
        bool IsProductDependency { get; set; }
        string DisplaySPON();
        string DisplaySPSN();
        string DisplayVersion();
        /// <summary>
        /// This property is get-only, so entries are added through ProductDependencyAdd and not by
        /// assigning an array.
        /// </summary>
        IProductInformation[] ProductDependencies { get; }
        void ProductDependencyAdd(IProductInformation dependency);
        string InstallationGUID { get; set; }

        string[] AuthorizeDevice { get; set; }

        /// <summary>
        /// A non-empty value here or in HFIdentificationNumber makes both comparers sort this
        /// package after an unmarked package of the same version. NsIdentificationNum is a separate
        /// integer property.
        /// </summary>
        string NSIdentificationNumber { get; set; }

        string HFIdentificationNumber { get; set; }

        int NsIdentificationNum { get; set; }

        bool AllowMultipleInstallation { get; set; }

        /// <summary>
        /// Gives the names of setup files that are missing, while AreProductFilesAvailable answers
        /// the same question as a single flag.
        /// </summary>
        string[] GetMissingPackageFile();
        bool AreProductFilesAvailable();

        bool isNsIndexPresent { get; set; }

        bool IsCompliance { get; set; }

        /// <summary>
        /// The value is Hard, Soft_Hard or Soft.
        /// </summary>
        DependencyType ProductDependencyType { get; set; }

        ProductType ProductType { get; set; }
        
        bool IsInstallationProtected { get; set; }

        string CData { get; set; }

        IProductVersion UpdateManagerDependency { get; set; }

        /// <summary>
        /// Like ProductDependencies, this list is get-only and grows only through
        /// SystemImageDependencyAdd.
        /// </summary>
        ISystemImageDependency[] SystemImageDependencies { get; }

        void SystemImageDependencyAdd(ISystemImageDependency systemImageDependency);

        void WindowsServiceComponentAdd(IWindowsServiceComponent windowsServiceComponent);

        IWindowsServiceComponent[] WindowsServices { get; }
    }
}
