using System;
using System.Collections.Generic;
using System.IO;
using UpdateManager.Definitions.RemotingWrappers;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// This class stores the product information
    /// </summary>
    [Serializable]
    public class ProductInformation : IProductInformation
    {
        #region Memeber Fields

        /// <summary>
        /// All string fields start null; the display and equality methods below dereference some of
        /// them, so callers set SPSN and SPON before using them.
        /// </summary>
        private String m_spBaselineGuid = null;
        private int m_spBaseLineVersion = 0;
        private String m_spon = null;
        private String m_installationGUID = null;
        private String m_spsn = null;
        private IProductVersion m_productVersion = null;
        private PackageType m_spPackageType = PackageType.ProductPack;
        private String m_spHotFix = null;
        private String m_spNonStandard = null;
        private bool m_isProductMarked = false;
        readonly private List<IProductInformation> m_lstProductDependencies = null;
        readonly private List<String> m_authorizeDevice = null;
        private String m_nsIdentificationNumber = null;
        private String m_hfIdentificationNumber = null;
        private bool m_allowMultipleInstallation = false;
        private bool m_exeFilePresent = false;
        private bool m_msiFilePresent = false;
        private bool m_cabFilePresent = false;
        private bool m_prqFilePresent = false;
        private string m_msiFilenameRequired = null;
        private string m_prqFilenameRequired = null;

        private string m_manifestIdentification;
        private int m_manifestIdentificationVersion;
        #endregion

        #region Constructors

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public ProductInformation()
        {
            // The constructor creates every list and version object here, so the overloads that
            // chain to it can add to the lists and read the versions without null checks.
            m_lstProductDependencies = new List<IProductInformation>();
            m_authorizeDevice = new List<String>();
            m_productVersion = new ProductVersion();
            m_umDependencyVersion = new ProductVersion();
            m_spPackageType = PackageType.ProductPack;
            m_msiFilenameRequired = null;
            m_prqFilenameRequired = null;
            m_productReleaseDate = DateTime.MinValue;
            m_spBaseLineInfo = new BaseLineInformation();
            m_lstSystemImageDependencies = new List<ISystemImageDependency>();
            m_WindowsServiceComponents = new List<IWindowsServiceComponent>();
        }

        /// <summary>
        /// This constructor contains SPON  and product version as its arguments 
        /// </summary>
        /// <param name="spon">SPON of the product</param>
        /// <param name="productversion">Current version of the product</param>
        public ProductInformation(String spon, String productversion)
            : this()
        {
            m_spon = spon;
            m_productVersion = new ProductVersion(productversion);
        }

        /// <summary>
        /// This constructor contains SPSN and NS number and product version  and package type as its arguments 
        /// </summary>
        /// <param name="spns">SPSN of the product</param>
        /// <param name="ns">NS number of the product</param>
        /// <param name="productversion">Current version of the product</param>
        public ProductInformation(String spns,String ns, String productversion)
            : this()
        {
            m_spsn = spns;
            m_nsIdentificationNumber = ns;
            m_productVersion = new ProductVersion(productversion);
        }
        /// <summary>
        /// This constructor contains SPON and product version and base line version as its argumnets 
        /// </summary>
        /// <param name="spon">SPON of the product</param>
        /// <param name="productversion">Current version of the product</param>
        /// <param name="BaseLineVersion">Base line version</param>
        public ProductInformation(String spon, String productversion, int BaseLineVersion)
            : this()
        {
            m_spon = spon;
            m_productVersion = new ProductVersion(productversion);
            m_spBaseLineVersion = BaseLineVersion;
        }

        /// <summary>
        /// This constructor contains SPON and product version and base line version and base line information as its arguments
        /// </summary>
        /// <param name="spon">SPON of the product</param>
        /// <param name="productversion">Current version of the product</param>
        /// <param name="baseLineInfo">BAse line information</param>
        public ProductInformation(String spon, String productversion, IBaseLineInformation baseLineInfo)
            : this()
        {
            m_spon = spon;
            m_productVersion = new ProductVersion(productversion);
            m_spBaseLineInfo = baseLineInfo;
        }

        /// <summary>
        /// This constructor contains SPON and product version and base line version and package type as its arguments 
        /// </summary>
        /// <param name="spon">SPON of the product</param>
        /// <param name="productversion">Current version of the product</param>
        /// <param name="baseLineInfo">BAse line information</param>
        /// <param name="GUID">Package GUID</param>
        public ProductInformation(String spon, String spsn, IProductVersion productversion, IBaseLineInformation baseLineInfo, String GUID)
            : this()
        {
            // The version and baseline objects are stored as given, not copied, so a later change
            // through the caller's reference shows up here.
            m_spon = spon;
            m_spsn = spsn;
            m_productVersion = productversion;
            m_spBaseLineInfo = baseLineInfo;
            m_installationGUID = GUID;
        }

        /// <summary>
        /// This constructor contains SPON and product version and base line version and package type as its arguments 
        /// </summary>
        /// <param name="spon">SPON of the product</param>
        /// <param name="productversion">Current version of the product</param>
        /// <param name="baseLineInfo">BAse line information</param>
        /// <param name="GUID">Package GUID</param>
        /// <param name="dependancyInformation">Product Dependency Information</param>
        public ProductInformation(String spon, String spsn, IProductVersion productversion, IBaseLineInformation baseLineInfo, String GUID, IEnumerable<IProductInformation> dependancyInformation)
            : this()
        {
            m_spon = spon;
            m_spsn = spsn;
            m_productVersion = productversion;
            m_spBaseLineInfo = baseLineInfo;
            m_installationGUID = GUID;
            // A null dependency sequence leaves the list empty instead of throwing.
            if (dependancyInformation != null)
            {
                m_lstProductDependencies.AddRange(dependancyInformation);
            }
        }

        /// <summary>
        /// This constructor contains SPON and product version and base line version and package type and HotFix ID as its arguments 
        /// </summary>
        /// <param name="spon">SPON of the product</param>
        /// <param name="productversion">Current version of the product</param>
        /// <param name="baseLineInfo">BAse line information</param>
        /// <param name="GUID">Package GUID</param>
        /// <param name="HFID">HotFix Id</param>
        public ProductInformation(String spon, String spsn, IProductVersion productversion, IBaseLineInformation baseLineInfo, String GUID, String HFID)
            : this(spon, spsn, productversion, baseLineInfo, GUID)
        {
            // Only a non-empty hotfix id turns the package into a HotFix; a null or empty id keeps
            // the default ProductPack type.
            if (!String.IsNullOrEmpty(HFID))
            {
                HFIdentificationNumber = HFID;
                SPPackageType = PackageType.HotFix;
            }
        }
        #endregion //End of constructors.

        /// <summary>
        /// Denotes the Manifest Identification number required for the product
        /// </summary>
        public string ManifestIdentification
        {
            get { return m_manifestIdentification; }
            set { m_manifestIdentification = value; }
        }

        /// <summary>
        /// Denotes the manifest Identification version number required for the product
        /// </summary>
        public int ManifestIdentificationVersion
        {
            get { return m_manifestIdentificationVersion; }
            set { m_manifestIdentificationVersion = value; }
        }

        private int m_requiredLicensingSystemVersion;
        public int RequiredLicensingSystemVersion
        {
	        get { return m_requiredLicensingSystemVersion;}
	        set { m_requiredLicensingSystemVersion = value;}
        }

        private DateTime m_productReleaseDate;

        public DateTime ProductReleaseDate
        {
	        get { return m_productReleaseDate;}
	        set { m_productReleaseDate = value;}
        }


        #region IProductInformation Members

        /// <summary>
        /// SPO Baseline guid
        /// </summary>
        public string SPBaselineGuid
        {
            get { return m_spBaselineGuid; }
            set { m_spBaselineGuid = value; }
        }

        /// <summary>
        /// SPON attribute 
        /// </summary>
        public String SPON
        {
            get { return m_spon; }
            set { m_spon = value; }
        }

        /// <summary>
        /// GUID value of the package.
        /// </summary>
        public String InstallationGUID
        {
            get { return m_installationGUID; }
            set { m_installationGUID = value; }
        }

        public String NSIdentificationNumber
        {
            get { return m_nsIdentificationNumber; }
            set { m_nsIdentificationNumber = value; }
        }

        public String HFIdentificationNumber
        {
            get { return m_hfIdentificationNumber; }
            set { m_hfIdentificationNumber = value; }
        }

        public bool AllowMultipleInstallation
        {
            get { return m_allowMultipleInstallation; }
            set { m_allowMultipleInstallation = value; }
        }

        /// <summary>
        /// SPSN attribute
        /// </summary>
        public String SPSN
        {
            get { return m_spsn; }
            set { m_spsn = value; }
        }

        public bool ExeFilePresent
        {
            get { return m_exeFilePresent; }
            set { m_exeFilePresent = value; }
        }

        public bool MsiFilePresent
        {
            get { return m_msiFilePresent; }
            set { m_msiFilePresent = value; }
        }

        public bool CabFilePresent
        {
            get { return m_cabFilePresent; }
            set { m_cabFilePresent = value; }
        }

        public bool PrqFilePresent
        {
            get { return m_prqFilePresent; }
            set { m_prqFilePresent = value; }
        }

        public string PrqFilenameRequired
        {
            get { return m_prqFilenameRequired; }
            set
            {
                // A null or empty value is ignored, so once a file name is set it cannot be
                // cleared through this setter.
                if (!string.IsNullOrEmpty(value))
                {
                    m_prqFilenameRequired = value;
                }

            }
        }
        public string MsiFilenameRequired
        {
            get { return m_msiFilenameRequired; }
            set
            {
                // A null or empty value is ignored here too, so the stored name never goes back to
                // null once set.
                if (!string.IsNullOrEmpty(value))
                {
                    m_msiFilenameRequired = value;
                }

            }
        }

        /// <summary>
        /// Version of the product
        /// </summary>
        public IProductVersion ProductVersion
        {
            get { return m_productVersion; }
            set { m_productVersion = value; }
        }

        /// <summary>
        /// Denotes whether it is a HotFix, 
        /// </summary>
        public PackageType SPPackageType
        {
            get { return m_spPackageType; }
            set { m_spPackageType = value; }
        }

        /// <summary>
        /// Denotes service pack package number, 
        /// </summary>
        public int SPVersion
        {
            // This reads and writes the service pack field of the shared version object, so
            // replacing ProductVersion also changes what this returns.
            get { return m_productVersion.ServicePackVersion; }
            set { m_productVersion.ServicePackVersion = value; }
        }

        /// <summary>
        /// Hot fix Identification number.
        /// </summary>
        public String SPHotFix
        {
            get { return m_spHotFix; }
            set { m_spHotFix = value; }
        }

        public String SPNonStandard
        {
            get { return m_spNonStandard; }
            set { m_spNonStandard = value; }
        }

        /// <summary>
        /// Get the status of the product
        /// false - not present in server.
        /// true - Product is available in the server.
        /// </summary>
        public bool isProductMarked
        {
            get { return m_isProductMarked; }
            set { m_isProductMarked = value; }
        }

        /// <summary>
        /// Returns the string with the product name.
        /// </summary>
        /// <returns></returns>
        public String DisplaySPON()
        {
            // The hotfix id takes precedence, so a package with both ids shows only the HF suffix,
            // for example "X (HF-12)".
            if (!String.IsNullOrEmpty(m_hfIdentificationNumber))
            {
                return m_spon + " (HF-" + m_hfIdentificationNumber + ")";
            }
            if (!String.IsNullOrEmpty(m_nsIdentificationNumber))
            {
                return m_spon + " (NS-" + m_nsIdentificationNumber + ")";
            }
            else
            {
                return m_spon;
            }
        }

        /// <summary>
        /// Returns the string with the product name.
        /// </summary>
        /// <returns></returns>
        public String DisplaySPSN()
        {
            if (!String.IsNullOrEmpty(m_hfIdentificationNumber))
            {
                return m_spsn + " (HF-" + m_hfIdentificationNumber + ")";
            }
            if (!String.IsNullOrEmpty(m_nsIdentificationNumber))
            {
                return m_spsn + " (NS-" + m_nsIdentificationNumber + ")";
            }
            else
            {
                return m_spsn;
            }
        }

        /// <summary>
        /// Returns the string in the version format 
        /// </summary>
        /// <returns></returns>
        public String DisplayVersion()
        {
            if (m_spPackageType == PackageType.ServicePack)
            {
                // MajorVersion is an int, so the + sums it with the minor digit string into plain
                // text; major 5, minor 2, SP 1 gives "52 SP1" with no dot.
                return m_productVersion.MajorVersion + m_productVersion.MinorVersion.ToString() + " SP" +
                    m_productVersion.ServicePackVersion.ToString();
            }
            return m_productVersion.MajorVersion + m_productVersion.MinorVersion.ToString();
        }

        /// <summary>
        /// Returns dependency informations for the product.
        /// </summary>
        public IProductInformation[] ProductDependencies
        {
            // A copy is returned, so callers cannot change the dependency list through this array;
            // use ProductDependencyAdd instead.
            get { return m_lstProductDependencies.ToArray(); }
        }


        /// <summary>
        /// Add dependency to product
        /// </summary>
        /// <param name="dependency">IProductInformation type</param>
        public void ProductDependencyAdd(IProductInformation dependency)
        {
            m_lstProductDependencies.Add(dependency);
        }

        public String[] AuthorizeDevice
        {
            get { return m_authorizeDevice.ToArray(); }
            // The whole list is replaced; a null value throws from AddRange after Clear has
            // already emptied it.
            set { m_authorizeDevice.Clear(); m_authorizeDevice.AddRange(value); }
        }

        /// <summary>
        /// Additional functions for GUI Puporse.
        /// </summary>
        /// <returns></returns>
        public String[] GetMissingPackageFile()
        {
            var lstmissingFiles = new List<string>();
            // Only the .cab, .umm, .ume and .prq files can be reported; the .xml and .chm files
            // are checked for existence but never added to the result.
            String[] fileType = { ".xml", ".cab", ".umm", ".ume", ".chm", ".prq" };
            var settingsMngr = SettingsWrapper.GetInstance();
            var recentInfo = settingsMngr.SettingInfo;
            string dir = recentInfo.SoftwarePackagePath;

            foreach (String type in fileType)
            {
                // Each optional file is checked only when its matching present flag is set, so a
                // package without an exe never reports a missing .ume file.
                if (type == ".ume" && this.m_exeFilePresent == false)
                    continue;

                if (type == ".umm" && this.m_msiFilePresent == false)
                    continue;


                if (type == ".cab" && this.m_cabFilePresent == false)
                    continue;

                if (type == ".prq" && this.m_prqFilePresent == false)
                    continue;

                // The path is the configured package folder plus FileName plus the extension, for
                // example FileName "Pkg" gives "Pkg.cab"; a null FileName yields names like
                // ".cab".
                String fileName = Path.Combine(dir, m_fileName + type);

                if (!File.Exists(fileName))
                {
                    // Entries are the extension without its dot, so the result looks like { "cab",
                    // "prq" }.
                    if (type == ".cab" && this.m_cabFilePresent)
                        lstmissingFiles.Add("cab");
                    else if (type == ".umm" && this.m_msiFilePresent)
                        lstmissingFiles.Add("umm");
                    else if (type == ".ume" && this.m_exeFilePresent)
                        lstmissingFiles.Add("ume");
                    else if (type == ".prq" && this.m_prqFilePresent)
                        lstmissingFiles.Add("prq");
                }
                
            }
            return lstmissingFiles.ToArray();
        }

        /// <summary>
        /// Additional functions for GUI Puporse.
        /// </summary>
        /// <returns></returns>
        public bool AreProductFilesAvailable()
        {
            // True when no required package file is missing from the package folder.
            return GetMissingPackageFile().Length < 1;
        }

        /// <summary>
        /// Checks the product name and adds either NS or HF for the product name
        /// </summary>
        /// <returns>Returns the appended Package name</returns>
        public override string ToString()
        {
            string productName;
            // Here the NS id takes precedence over the hotfix id, the opposite of DisplaySPON and
            // DisplaySPSN.
            if (!String.IsNullOrEmpty(NSIdentificationNumber))
                productName = SPSN + " (NS-" + NSIdentificationNumber + ")";
            else if (SPPackageType == PackageType.HotFix)
                productName = SPSN + " (HF-" + HFIdentificationNumber + ")";
            else
                productName = SPSN;
            // A null SPBaselineInfo makes this throw, because the baseline SPON is read without a
            // check.
            return SPBaselineInfo.BaseLineSPON + " " + productName + " " + ProductVersion.GetProductVersion();
        }

        public override bool Equals(object obj)
        {
            IProductInformation item = obj as IProductInformation;
            if (item == null)
            {
                return false;
            }

            // Equality uses SPSN and the full four-part version string only; the baseline, package
            // type and hotfix ids are ignored.
            if (String.Equals(SPSN, item.SPSN) &&
                ProductVersion.GetProductVersion().Equals(item.ProductVersion.GetProductVersion()))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash uses the same SPSN and version string as Equals, so equal items share a
            // hash code.
            int hash = SPSN == null ? 0 : SPSN.GetHashCode();
            return hash ^ ProductVersion.GetProductVersion().GetHashCode();
        }
        #endregion

        #region Product Detail Fields
        private IBaseLineInformation m_spBaseLineInfo;
        private string m_manufacturer;
        private IProductVersion m_umDependencyVersion;
        private readonly List<ISystemImageDependency> m_lstSystemImageDependencies;

        private readonly List<IWindowsServiceComponent> m_WindowsServiceComponents;

        #endregion

        #region m_ProductInformationata Members

        private String m_fileName = null;

        public String FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }


        private bool m_isProductInstalled = false;
        public bool IsProductInstalled
        {
            get { return m_isProductInstalled; }
            set { m_isProductInstalled = value; }
        }

        private bool m_isProductDependency = false;

        public bool IsProductDependency
        {
            get { return m_isProductDependency; }
            set { m_isProductDependency = value; }
        }

        private bool m_isNsIndexPresent = false;

        public bool isNsIndexPresent
        {
            get { return m_isNsIndexPresent; }
            set { m_isNsIndexPresent = value; }
        }

        private int m_NsIdentificationNum;
        private bool m_isProductCompliance;
        private DependencyType m_dependencyType;
        private ProductType m_productType;
        private bool m_isInstallationProtected;
        private string m_cData;

        public bool IsCompliance
        {
            get { return m_isProductCompliance; }
            set { m_isProductCompliance = value; }
        }

        public DependencyType ProductDependencyType
        {
            get { return m_dependencyType; }
            set { m_dependencyType = value; }
        }

        public ProductType ProductType
        {
            get { return m_productType; }
            set { m_productType = value; }
        }

        public int NsIdentificationNum
        {
            get { return m_NsIdentificationNum; }
            set { m_NsIdentificationNum = value; }
        }

        public bool IsInstallationProtected
        {
            get { return m_isInstallationProtected; }
            set { m_isInstallationProtected = value; }
        }

        public String CData
        {
            get { return m_cData; }
            set { m_cData = value; }
        }

        public IProductVersion UpdateManagerDependency
        {
            get { return m_umDependencyVersion; }
            set { m_umDependencyVersion = value; }
        }

        public ISystemImageDependency[] SystemImageDependencies
        {
            get { return m_lstSystemImageDependencies.ToArray(); }
        }

        public void SystemImageDependencyAdd(ISystemImageDependency systemImageDependency)
        {
            // Null entries are dropped silently, so the array never holds null.
            if (systemImageDependency != null)
            {
                m_lstSystemImageDependencies.Add(systemImageDependency);
            }
        }

        public void WindowsServiceComponentAdd(IWindowsServiceComponent windowsServiceComponent)
        {
            // Null services are dropped as well.
            if (windowsServiceComponent != null)
            {
                m_WindowsServiceComponents.Add(windowsServiceComponent);
            }
        }

        public IWindowsServiceComponent[] WindowsServices
        {
            get { return m_WindowsServiceComponents.ToArray(); }
        }

        public string Manufacturer
        {
            get { return m_manufacturer; }
            set { m_manufacturer = value; }
        }

        public IBaseLineInformation SPBaselineInfo
        {
            get { return m_spBaseLineInfo; }
            set { m_spBaseLineInfo = value; }
        }
        #endregion
    }
}
