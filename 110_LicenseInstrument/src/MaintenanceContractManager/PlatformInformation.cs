/*
 * Carries one platform's licensing details as plain properties: serial number, model, three dates,
 * security code, licensing-system version, and the raw document type and data. XmlManager fills it
 * in one of two ways: through the six-argument constructor from root attributes, or through
 * setters from child elements. SensitiveData joins several of these fields into one string.
 */
namespace MaintenanceContractManager
{
    #region Using
    using System;
    #endregion
    /// <summary>
    /// Class to encapsulate the Platform Information
    /// </summary>
    public class PlatformInformation
    {
        /// <summary>
        /// Only its property sets this; neither constructor assigns it.
        /// </summary>
        private string m_EncryptedPlatformSerialNumber;
        /// <summary>
        /// XmlManager.ReadLicensing fills this from the trimmed text of the licensingsystemversion
        /// element.
        /// </summary>
        private string m_LicensingSystemVersion;
        /// <summary>
        /// The DateTime fields stay at DateTime.MinValue when the parameterless constructor is used
        /// and nothing sets them.
        /// </summary>
        private DateTime m_PlatformMaintenanceContractEndDate;
        private DateTime m_PlatformManufacturingActivationDate;
        private string m_PlatformModel;
        private string m_PlatformSerialNumber;
        private DateTime m_PlatformUpgradeKeyDate;
        /// <summary>
        /// The security code has a constructor argument but no property, so callers cannot read it
        /// back once set.
        /// </summary>
        private string m_PlatformSecurityCode;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="plateFormSerialNo"></param>
        /// <param name="platformType"></param>
        /// <param name="shippingDate"></param>
        /// <param name="maintenenceDate"></param>
        /// <param name="upgradekeydate"></param>
        /// <param name="securitycode"></param>
        public PlatformInformation(string plateFormSerialNo, string platformType, DateTime shippingDate,
                                    DateTime maintenenceDate, DateTime upgradekeydate, string securitycode)
        {
            // The parameter order differs from the field names: shippingDate becomes the
            // manufacturing activation date and maintenenceDate becomes the contract end date.
            this.m_PlatformSerialNumber = plateFormSerialNo;
            this.m_PlatformModel = platformType;
            this.m_PlatformManufacturingActivationDate = shippingDate;
            this.m_PlatformMaintenanceContractEndDate = maintenenceDate;
            this.m_PlatformUpgradeKeyDate = upgradekeydate;
            this.m_PlatformSecurityCode = securitycode;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PlatformInformation()
        {
            
        }

        public string EncryptedPlatformSerialNumber
        {
            get
            {
                return m_EncryptedPlatformSerialNumber;
            }
            set
            {
                m_EncryptedPlatformSerialNumber = value;
            }
        }

        public string LicensingSystemVersion
        {
            get
            {
                return m_LicensingSystemVersion;
            }
            set
            {
                m_LicensingSystemVersion = value;
            }
        }

        public DateTime PlatformMaintenanceContractEndDate
        {
            get
            {
                return m_PlatformMaintenanceContractEndDate;
            }
            set
            {
                m_PlatformMaintenanceContractEndDate = value;
            }
        }

        public DateTime PlatformManufacturingActivationDate
        {
            get
            {
                return m_PlatformManufacturingActivationDate;
            }
            set
            {
                m_PlatformManufacturingActivationDate = value;
            }
        }

        public string PlatformModel
        {
            get
            {
                return m_PlatformModel;
            }
            set
            {
                m_PlatformModel = value;
            }
        }

        public string PlatformSerialNumber
        {
            get
            {
                return m_PlatformSerialNumber;
            }
            set
            {
                m_PlatformSerialNumber = value;
            }
        }

        public DateTime PlatformUpgradeKeyDate
        {
            get
            {
                return m_PlatformUpgradeKeyDate;
            }
            set
            {
                m_PlatformUpgradeKeyDate = value;
            }
        }

        /// <summary>
        /// This property is used by the plateform to store a string of all
        /// the licensing data sensitve data which is used to compare that non 
        /// of the licnsing sensitve data has changed.
        /// This property is not public to the rest of the licensing system.
        /// </summary>
        public string SensitiveData
        {
            get
            {
                // The parts are joined with no separator, and a null serial number or model adds
                // nothing to the string.
                return PlatformSerialNumber+PlatformModel+PlatformMaintenanceContractEndDate.ToString("YYYYMM")+
                       PlatformManufacturingActivationDate.ToString("YYYYMM")+PlatformUpgradeKeyDate.ToString("YYYYMM");
            }
        }

        /// <summary>
        /// XmlManager.ReadLicensing sets this from the documenttype element as raw inner text,
        /// without trimming.
        /// </summary>
        string m_documentType;

        /// <summary>
        /// This holds the raw inner text of the data element, untrimmed.
        /// </summary>
        string m_data;

        public string DocumentType
        {
            get
            {
                return m_documentType;
            }
            set
            {
                m_documentType = value;
            }
        }

        public string Data
        {
            get
            {
                return m_data;
            }
            set
            {
                m_data = value;
            }
        }
    }
}
