/*
 * Keeps process-wide licensing state in static fields and applies new licences from two sources, a
 * web-service reply or a key file on disk. InitializeLicensing reads the current platform licence
 * from LicenseManager and caches its serial number, model, upgrades, contract end date and expiry
 * type. SetLicensewithWebService and SetLicensewithKey accept an incoming licence only when its
 * first expiry date is later than that cached end date. They pass accepted licences to
 * SetLicensingInformation, which raises NotifyLicenseUpdate, and they report outcomes through
 * LicenseSuccess and ErrorMessage rather than by throwing. UpdateAboutWindow separately reads
 * product details from the registry.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using Ralsanex.Kernos.Licensing;
using Ralsanex.Kernos.Licensing.Data;
using Microsoft.Win32;
using LicenseInstrument.FTB500.Properties;
using UpdateManager.Definitions;
using LicenseInstrument.FTB500.MCMWebService;

namespace LicenseInstrument.FTB500
{
    public static class LicensingWrapper
    {
        #region Variables

        /// <summary>
        /// UpdateAboutWindow sets this and then disposes the key, so after that call the field
        /// refers to a closed key.
        /// </summary>
        private static RegistryKey m_regKeyAppRoot;

        /// <summary>
        /// This is the backing delegate for NotifyLicenseUpdate and stays null until a handler
        /// subscribes.
        /// </summary>
        private static EventHandler m_eventNotifyLicenseUpdate;
        private static string m_errorMessage;
        private static string serialNumber;
        private static string modelNumber;
        private static UnitUpgrades moduleInformation;
        /// <summary>
        /// This is the baseline that incoming licences must beat. It keeps its default of
        /// DateTime.MinValue until UpdatePlatformInformation runs, so before that any incoming date
        /// passes. Neither Set method refreshes it after installing a newer licence.
        /// </summary>
        private static DateTime maintenanceContractEndDate;
        private static ExpiryDateType expiryDateType;
        private static bool m_licensSuccess;
        /// <summary>
        /// This public field also backs IsXmlNull, so writes through either one reach the same
        /// flag.
        /// </summary>
        public static bool m_isxmlNull = false;

        public static string DORLEREXSupportWebSite = @"http://www.vendor.example/support";
        public static string DORLEREXSupportMailId = @"Mailto:support@vendor.example";
        public static LicensingDocument contract = null;
        public static DateTime contractEndDate;

        /// <summary>
        /// The path is relative to HKEY_LOCAL_MACHINE, where UpdateAboutWindow opens it.
        /// </summary>
        private static string ContractManagerAppRegistryPath = @"SOFTWARE\Dorlerex\FTB-Care";

        #endregion

        public static event EventHandler NotifyLicenseUpdate
        {
            // Handlers are combined into the static delegate without locking, and they stay
            // subscribed for the life of the process unless removed.
            add { m_eventNotifyLicenseUpdate += value; }
            remove { m_eventNotifyLicenseUpdate -= value; }
        }
       
        public static void InitializeLicensing()
        {
            // If this returns null, every cached value from an earlier call is left untouched.
            LicensingInformation information = LicenseManager.GetLicensingInformation();

            if (information != null)
            {
                try
                {
                    // The cast throws if Platform is not a UnitLicensing, and the member access
                    // throws if Platform is null. The catch turns either case into an empty serial
                    // number.
                    serialNumber = ((UnitLicensing)information.Platform).SerialNumber;
                }
                catch (Exception e)
                {
                    serialNumber = string.Empty;
                }

                try
                { 
                    modelNumber = ((UnitLicensing)information.Platform).Identifier; 
                }
                catch (Exception e)
                {
                    modelNumber = string.Empty;
                }

                // This runs even when both reads above failed, and each of its fields falls back
                // separately.
                UpdatePlatformInformation(information);
            }
        }

        private static void UpdatePlatformInformation(LicensingInformation information)
        {
            try
            {
                // Each field is read in its own try, so one failed cast does not discard the
                // others. The fallbacks are null upgrades, DateTime.MinValue for the end date and
                // the enum default for the type.
                moduleInformation = ((PlatformRecord)((UnitStorageLicensingInformation)information.Platform).Record).UnitUpgrades;
            }
            catch (Exception e)
            {
                moduleInformation = (UnitUpgrades)(null);
            }

            try
            { 
                maintenanceContractEndDate = ((BaseLicensing)information.Platform).ExpiryDate;
            }
            catch (Exception e)
            {
                // With MinValue as the end date, every incoming licence date counts as newer in
                // the Set methods.
                maintenanceContractEndDate = DateTime.MinValue;
            }

            try
            { 
                expiryDateType = ((BaseLicensing)information.Platform).ExpiryDateType;
            }
            catch (Exception e)
            {
                expiryDateType = default(ExpiryDateType);
            }
        }

        #region Properties
        private static RegistryKey DorlerexRegistryKey
        {
            get
            {
                return (m_regKeyAppRoot);
            }
            set
            {
                m_regKeyAppRoot = value;
            }
        }

        /// <summary>
        /// Only SetLicensewithWebService sets this, when a failure message equals a particular
        /// resource string. This class never clears it, so callers reset it through
        /// ISSoapException.
        /// </summary>
        private static bool isSoapException = false;

        public static bool ISSoapException
        {
            get {
                return isSoapException;
            }
            set { isSoapException = value; }
        }

        /// <summary>
        /// To know whether the license file is empty or not
        /// </summary>
        public static bool IsXmlNull
        {
            get
            {
                return m_isxmlNull;
            }
            set { m_isxmlNull = value; }
        }

        /// <summary>
        /// To disply Eror Messages
        /// </summary>
        public static string ErrorMessage
        {
            get
            {
                return (m_errorMessage);
            }
            set { m_errorMessage = value; }
        }

        public static bool LicenseSuccess
        {
            get
            {
                return (m_licensSuccess);
            }
            set { m_licensSuccess = value; }
        }

        public static string SerialNumber
        {
            get
            {
                return (serialNumber);
            }
        }

        public static string ModelNumber
        {
            get
            {
                return (modelNumber);
            }
        }

        public static UnitUpgrades ModuleInformation
        {
            get
            {
                return (moduleInformation);
            }
        }

        public static DateTime MaintenanceContractEndDate
        {
            get
            {
                return (maintenanceContractEndDate);
            }
        }

        public static ExpiryDateType ExpirationDateType
        {
            get
            {
                return (expiryDateType);
            }
        }
        #endregion

        public static void SetLicensingInformation(Ralsanex.Kernos.Licensing.Data.LicensingDocument licensingDocument)
        {
            try
            {
                // SetLicense may throw; the finally below still raises the event first, and the
                // exception then reaches the caller.
                LicenseManager.SetLicense(licensingDocument);
            }
            finally
            {
                // Handlers run on both success and failure of SetLicense, so they cannot assume a
                // new licence is in place.
                InvokeNotifyLicenseUpdate();
            }
        }


        public static string PlatformMaintenanceContract
        {
            get
            {
                // This returns a fixed name string, not a value read from any licence.
                return "PlatformMaintenanceContract";
            }
        }

        private static void InvokeNotifyLicenseUpdate()
        {
            // Copying to a local first means that if another thread removes the last handler
            // between the null check and the call, the call does not hit null.
            EventHandler handler = m_eventNotifyLicenseUpdate;
            if (handler != null)
            {
                // The sender is null because the class is static.
                handler(null, EventArgs.Empty);
            }
        }

        public static bool SetLicensewithWebService(Licensing licenseDoc)
        {
            try
            {
                // Decoding happens in two stages: the licence string becomes a LicensingDocument,
                // and that document's Data string is parsed again as an ExpiryDateDocument.
                LicensingDocument licensingDocument = (LicensingDocument)Ralsanex.Kernos.Licensing.Data.Xml.Serializer.DeserializeFromString(typeof(LicensingDocument), licenseDoc.GetLicense());
                ExpiryDateDocument expdoc = (ExpiryDateDocument)Ralsanex.Kernos.Licensing.Data.Xml.Serializer.DeserializeFromString(typeof(ExpiryDateDocument), licensingDocument.Data);
                // An empty expiry list returns false without setting ErrorMessage, so any message
                // from an earlier call remains.
                if (expdoc.ExpiryDates.Count > 0)
                {
                    // Only year, month and day are kept, which drops any time of day from the
                    // incoming date.
                    DateTime incomingDate = new DateTime(expdoc.ExpiryDates[0].Date.Year, expdoc.ExpiryDates[0].Date.Month, expdoc.ExpiryDates[0].Date.Day);
                    // CompareTo gives 0 when the incoming date equals the cached end date and a
                    // negative value when it is earlier. Both are refused with MessageMostRecent;
                    // only a positive result installs the licence.
                    int dtCompare = incomingDate.CompareTo(MaintenanceContractEndDate);
                    if (dtCompare <= 0)
                    {
                        ErrorMessage = Resources.MessageMostRecent ;
                        LicenseSuccess = false;
                    }
                    else
                    {
                        // If SetLicense throws here, LicenseSuccess is not set to true, the
                        // catches below report the error, and NotifyLicenseUpdate has already
                        // fired.
                        SetLicensingInformation(licensingDocument);
                        LicenseSuccess = true;
                        // The package location is refreshed only after a successful install.
                        ISettingsManager update_Mgr = SettingsWrapper.GetInstance();
                        update_Mgr.RefreshPackageLocation(true);
                    }
                }
                else
                    LicenseSuccess = false;
            }
            catch (DocumentCorruptedException expection)
            {
                ErrorMessage = Resources.Message_CorruptedLicense;
                LicenseSuccess = false;
            }
            catch (InvalidKeyException exception)
            {
                ErrorMessage = Resources.Message_CorruptedKey;
                LicenseSuccess = false;
            }
            catch (InvalidSerialNumberException exception)
            {
                ErrorMessage = exception.Message;
                LicenseSuccess = false;
            }
            catch (LicensingSystemVersionNotSupportedException exception)
            {
                ErrorMessage = exception.Message;
                LicenseSuccess = false;
            }
            catch (WebException geralWeb)
            {
                // A WebException is reported with a fixed resource message rather than its own
                // text.
                ErrorMessage =Resources.WebException_message;
                LicenseSuccess = false;
            }
            catch (InvalidOperationException e)
            {
                // An InvalidOperationException is reported the same way as a corrupted licence.
                ErrorMessage = Resources.Message_CorruptedLicense;
                LicenseSuccess = false;
            }
            catch (Exception exception)
            {
                // The message must match the resource text exactly to set the flag; any difference
                // in wording leaves it false.
                if (exception.Message.Equals(Resources.InvalidMyDorlerex_Message))
                {
                    isSoapException = true;
                }
                ErrorMessage = exception.Message;
                LicenseSuccess = false;
            }
            // Every path above assigns LicenseSuccess, so the value returned reflects this call
            // only.
            return LicenseSuccess;
        }

        public static bool SetLicensewithKey(string filePath)
        {
            try
            {
                // The licence is read from a file on disk; the steps after this mirror
                // SetLicensewithWebService.
                LicensingDocument licensingDocument = (LicensingDocument)Ralsanex.Kernos.Licensing.Data.Xml.Serializer.DeserializeFromFile(filePath, typeof(LicensingDocument));
                ExpiryDateDocument expdoc = (ExpiryDateDocument)Ralsanex.Kernos.Licensing.Data.Xml.Serializer.DeserializeFromString(typeof(ExpiryDateDocument), licensingDocument.Data);

                // When either value is null the method returns false directly, leaving
                // LicenseSuccess and ErrorMessage as an earlier call left them. An empty but
                // non-null list is not checked before the index below.
                if (expdoc != null && expdoc.ExpiryDates !=null)
                {
                    //If incoming license date earlier than or equal to the current license date then return false.
                    DateTime incomingDate = new DateTime(expdoc.ExpiryDates[0].Date.Year, expdoc.ExpiryDates[0].Date.Month, expdoc.ExpiryDates[0].Date.Day);
                    // The comparison works as in SetLicensewithWebService: an incoming date equal
                    // to or before the cached end date is refused.
                    int dtCompare = incomingDate.CompareTo(MaintenanceContractEndDate);
                    if (dtCompare <= 0)
                    {
                        ErrorMessage = Resources.MessageMostRecent;
                        LicenseSuccess = false;
                    }
                    else
                    {
                        SetLicensingInformation(licensingDocument);
                        LicenseSuccess = true;

                        ISettingsManager update_Mgr = SettingsWrapper.GetInstance();
                        update_Mgr.RefreshPackageLocation(true);
                    }
                }
                else

                    return false;
            }

            catch (DocumentCorruptedException expection)
            {
                ErrorMessage = Resources.Message_CorruptedLicense;
                LicenseSuccess = false;
            }
            catch (InvalidKeyException exception)
            {
                ErrorMessage = Resources.Message_CorruptedKey;
                LicenseSuccess = false;
            }
            catch (InvalidSerialNumberException exception)
            {
                ErrorMessage = exception.Message;
                LicenseSuccess = false;
            }
            catch (LicensingSystemVersionNotSupportedException exception)
            {
                ErrorMessage = exception.Message;
                LicenseSuccess = false;
            }
            catch (ExecutionEngineException exception)
            {
                ErrorMessage = exception.Message;
                LicenseSuccess = false;
            }
            catch (StorageException exception)
            {
                // Storage failures pass their own message through to ErrorMessage.
                ErrorMessage = exception.Message;
                LicenseSuccess = false;
            }
            catch (InvalidOperationException e)
            {
                ErrorMessage = Resources.Message_CorruptedLicense;
                LicenseSuccess = false;
            }
            catch (Exception exception)
            {
                ErrorMessage = exception.Message;
                LicenseSuccess = false;

                // Only exceptions that reach this catch-all are written to the Windows event log,
                // under the source name held in MaintenanceContractManagerConstants.
                EventLog.WriteEntry(MaintenanceContractManagerConstants.DORLEREXUpdateManager, exception.Message, EventLogEntryType.Error);
            }
        
            return LicenseSuccess;
        }

         /// <summary>
        /// This method reads the about window information from the registry
        /// </summary>
        /// <returns></returns>
        public static bool UpdateAboutWindow(
                                                out string CopyRightsFrom, out string CopyRightsTo, out string ProductName, out string Version)
        {
            // The key is opened with write access. OpenSubKey returns null when the key is absent,
            // and the method then falls through to empty outputs and false.
            RegistryKey mcmKy = Registry.LocalMachine.OpenSubKey(ContractManagerAppRegistryPath, true);
            DorlerexRegistryKey = mcmKy;
            // Disposing the key leaves the DorlerexRegistryKey property pointing at a closed key.
            using (mcmKy)
            {
                    // The property holds the same key that was just opened.
                    if (DorlerexRegistryKey != null)
                    {
                        // A missing value comes back as null, while a value of a non-string
                        // registry type makes the cast throw. This method does not catch that
                        // exception.
                        CopyRightsFrom =(string) DorlerexRegistryKey.GetValue(MaintenanceContractManagerConstants.Registry_CopyrightFrom);
                        CopyRightsTo = (string)DorlerexRegistryKey.GetValue(MaintenanceContractManagerConstants.Registry_CopyrightTo);
                        ProductName = (string)DorlerexRegistryKey.GetValue(MaintenanceContractManagerConstants.Registry_ProductName);
                        Version = (string)DorlerexRegistryKey.GetValue(MaintenanceContractManagerConstants.Registry_Version);
                        return true;
                    }
            }
            // Out parameters must be assigned on every path, so the missing-key case fills them
            // with empty strings.
            CopyRightsFrom = "";
            CopyRightsTo = "";
            ProductName = "";
            Version = "";
            return false;
        }
    }
}
