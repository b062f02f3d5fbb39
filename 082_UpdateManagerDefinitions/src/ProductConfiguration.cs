using System;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Implements IProductConfiguration interface
    /// </summary>
    public class ProductConfiguration : MarshalByRefObject, IProductConfiguration
    {
        #region private variables
        private String baseLine;     
        private Int32 baseLineVersion;
        private String spon;
        private String spsn;
        private String productPath;
        private IProductVersion productVersion;
        private String guid;
        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ProductConfiguration()
        {
        }
        public ProductConfiguration(IProductInformation productInformation)
        {
            this.SPON = productInformation.SPON;
            this.SPSN = productInformation.SPSN;
            this.ProductVersion = (ProductVersion)productInformation.ProductVersion;
            this.ProductPath = SettingsManager.Instance.SettingInfo.SoftwarePackagePath;
            this.BaseLine = productInformation.SPBaselineInfo.BaseLineSPON;
            this.BaseLineVersion = productInformation.SPBaselineInfo.BaseLineVersion;
            this.GUID = productInformation.InstallationGUID;           
            
        }
        /// <summary>
        /// Sets / Gets BaseLine for the selected product
        /// </summary>
        public String BaseLine
        {
            get
            {
                return this.baseLine;
            }
            set
            {
                this.baseLine = value;
            }
        }        
        /// <summary>
        /// Sets / Gets BaseLineVersion of the selected product for update checking
        /// </summary>
        public Int32 BaseLineVersion
        {
            get
            {
                return this.baseLineVersion;
            }
            set
            {
                this.baseLineVersion = value;
            }
        }       
        /// <summary>
        /// Sets / Gets SPON(Service pack number) of the selected product
        /// </summary>
        public String SPON
        {
            get
            {
                return this.spon;
            }
            set
            {
                this.spon = value;
            }
        }        
        /// <summary>
        /// Sets / Gets SPSN(Service pack serial number) of the selected product
        /// </summary>
        public String SPSN
        {
            get
            {
                return this.spsn;
            }
            set
            {
                this.spsn = value;
            }
        }       
        /// <summary>
        /// Sets / Gets GUID of selected product for update checking
        /// </summary>
        public String GUID
        {
            get
            {
                return this.guid;
            }
            set
            {
                this.guid = value;
            }
        }        
        /// <summary>
        /// Sets / Gets the product Path to stor manifest file of the selected product
        /// </summary>
        public String ProductPath
        {
            get
            {
                return this.productPath;
            }
            set
            {
                this.productPath = value;
            }
        }
        /// <summary>
        /// Sets / Gets Product versio of selected product
        /// </summary>
        public IProductVersion ProductVersion
        {
            get
            {
                return this.productVersion;
            }
            set
            {
                this.productVersion = value;
            }
        }
    }
}
