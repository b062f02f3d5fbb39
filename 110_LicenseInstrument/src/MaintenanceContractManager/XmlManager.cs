/*
 * Reads licence files as XML in three ways, each loading the whole file with XmlResolver cleared.
 * ReadLicensing copies selected child elements of a LicensingDocument root into a new
 * PlatformInformation, and IsValid checks only the root name. ReadLicensingXml builds a
 * PlatformInformation from attributes on the root element, parsing its three date attributes.
 * Failures are swallowed and signalled by null or false. ReadLicensingXml keeps intermediate
 * values in instance fields, so one XmlManager should not serve concurrent calls.
 */
namespace MaintenanceContractManager
{
    #region Using

    using System;
    using System.Xml;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using System.Globalization;
    
    #endregion
    /// <summary>
    /// Class to read the license xml file
    /// </summary>
    public class XmlManager
    {
        #region private

        /// <summary>
        /// Each ReadLicensingXml call replaces this with a new one-element array, so arrays
        /// returned earlier are not changed by later calls.
        /// </summary>
        private PlatformInformation[] LicencingInfo;
        /// <summary>
        /// These are scratch values for ReadLicensingXml and are overwritten on each call.
        /// </summary>
        private DateTime m_PlatformMaintenanceContractEndDate;
        private DateTime m_PlatformManufacturingActivationDate;
        private string m_PlatformModel;
        private string m_PlatformSerialNumber;
        private DateTime m_PlatformUpgradeKeyDate;
        private string m_PlatformSecurityCode;
        #endregion

        #region Public methods
        public PlatformInformation ReadLicensing(string filesPath)
        {
            PlatformInformation platformData = new PlatformInformation();

            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not loaded.
            xmlDocument.XmlResolver = null;
            try
            {
                // Load throws for a missing file or malformed XML, and the catch below turns
                // either case into null.
                xmlDocument.Load(filesPath);
                
                //If Not an LicensingDocument
                if (xmlDocument.DocumentElement == null || !xmlDocument.DocumentElement.Name.Equals("LicensingDocument"))
                {
                    // The root-name check is case-sensitive, so a root named licensingdocument is
                    // rejected even though child names are matched case-insensitively.
                    return null;
                }

                XmlElement root = xmlDocument.DocumentElement;
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Names are trimmed and lower-cased with the invariant culture, so
                    // DocumentType and DATA both match. Unlisted elements are ignored, and a
                    // repeated element overwrites the earlier value.
                    switch (node.Name.Trim().ToLower(CultureInfo.InvariantCulture))
                    {
                        case "licensingsystemversion":
                            {
                                // Only this value is trimmed; DocumentType and Data keep any
                                // surrounding whitespace.
                                platformData.LicensingSystemVersion = node.InnerText.Trim().Trim(new char[] { '\r' }).Trim(new char[] { '\n' });
                                break;
                            }

                        case "documenttype":
                            {
                                platformData.DocumentType = node.InnerText;
                                break;
                            }

                        case "data":
                            {
                                platformData.Data = node.InnerText;
                                break;
                            }
                    }
                }

                // Any of the three elements that is missing leaves its property null.
                return platformData;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool IsValid(string filesPath)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            try
            {
                // An unreadable file or malformed XML throws here and is reported as false.
                xmlDocument.Load(filesPath);
                XmlElement xmlElement = xmlDocument.DocumentElement;
                //If Not an LicensingDocument
                if (!xmlDocument.DocumentElement.Name.Equals("LicensingDocument"))
                {
                    // As in ReadLicensing, the root name must match exactly, including case.
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This method reads the xml license file and fills the PlateformInformation structure
        /// </summary>
        /// <param name="filesPath"></param>
        public PlatformInformation[] ReadLicensingXml(string filesPath)
        {
            // The array is allocated before the try, so after a load or parse failure the caller
            // still gets one slot, holding null.
            LicencingInfo = new PlatformInformation[1];
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            try
            {
                xmlDocument.Load(filesPath);
                XmlElement RootElement = xmlDocument.DocumentElement;

                // GetAttribute returns an empty string for a missing attribute, so the serial
                // number and model may be empty but not null.
                this.m_PlatformSerialNumber = RootElement.GetAttribute("PlatformSerialNumber");
                this.m_PlatformModel = RootElement.GetAttribute("PlatformType");

                //Changed it to ToUniversalTime() to bridge difference between different DateFormat.
                if (String.IsNullOrEmpty(RootElement.GetAttribute("ShippingDate")))
                {
                    // A missing or empty attribute becomes DateTime.MinValue passed through
                    // ToUniversalTime.
                    this.m_PlatformManufacturingActivationDate = DateTime.MinValue.ToUniversalTime();
                }
                else
                {
                    // DateTime.Parse uses the current culture, so the same text can yield a
                    // different date on another machine. Text it cannot parse throws into the
                    // catch, which leaves the array's slot null.
                    this.m_PlatformManufacturingActivationDate = DateTime.Parse(RootElement.GetAttribute("ShippingDate"));
                }

                if (String.IsNullOrEmpty(RootElement.GetAttribute("MaintenanceContractEndDate")))
                {
                    this.m_PlatformMaintenanceContractEndDate = DateTime.MinValue.ToUniversalTime(); ;
                }
                else
                {
                    this.m_PlatformMaintenanceContractEndDate = DateTime.Parse(RootElement.GetAttribute("MaintenanceContractEndDate"));
                }

                if (String.IsNullOrEmpty(RootElement.GetAttribute("UpgradeKeyDate")))
                {
                    this.m_PlatformUpgradeKeyDate = DateTime.MinValue.ToUniversalTime();
                }
                else
                {
                    this.m_PlatformUpgradeKeyDate = DateTime.Parse(RootElement.GetAttribute("UpgradeKeyDate"));
                }

                this.m_PlatformSecurityCode = RootElement.GetAttribute("SecurityCode");

                // Only the first and only slot is ever filled.
                LicencingInfo[0] = new PlatformInformation(this.m_PlatformSerialNumber, this.m_PlatformModel,
                                                this.m_PlatformManufacturingActivationDate, this.m_PlatformMaintenanceContractEndDate,
                                                this.m_PlatformUpgradeKeyDate, this.m_PlatformSecurityCode);
                return LicencingInfo;
            }
            catch (Exception)
            {
                return LicencingInfo;
            }
        }
        #endregion

        #region private methods
        private void DisplayExceptionMessage(Exception ex)
        {
            MessageBox.Show(@"Invalid or corrupt license file.Please select a valid license file.", @"License file error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion
    }
}
