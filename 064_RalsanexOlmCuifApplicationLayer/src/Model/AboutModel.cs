using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm.Cuif.MvpBase;
using Microsoft.Win32;
using RC = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources;
using System.IO;
using Ralsanex.Olm.Instrument;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    /// <summary>
    /// The class represents the model of about dialog
    /// Represents model of MVP pattern
    /// </summary>
    /// <title>ABOUT Model</title>
    /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
    public class AboutModel : AboutPageContent, IMvpModel
    {
        #region Regkeys

        /// <summary>
        /// Path to registry key.
        /// </summary>
        /// <title>REGISTRY_PATH</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        private const string REGISTRY_PATH = "SOFTWARE\\Ralsanex\\Info";
        private const string ADDRESS1 = "AddressLine1";
        private const string ADDRESS2 = "AddressLine2";
        /// <summary>
        /// CITY and COUNTRY both map to the same registry value name.
        /// </summary>
        private const string CITY = "AddressLine3";
        private const string POSTAL_CODE = "AddressLine4";
        private const string PHONE1 = "PhoneTollFree";
        private const string PHONE2 = "PhoneInternational";
        private const string MAIL_SUPPORT = "Email";
        private const string WEB_SUPPORT = "Website";
        private const string FAX = "Fax";
        private const string COMPANY_SHORT_NAME = "ContactName";
        private const string COMPANY_NAME = "CompanyName";
        private const string COUNTRY = "AddressLine3";
        private const string SERVICE_PACK = "ServicePack";
        private const string WEB_PRODUCT_REGISTRATION = "WebProductRegistration";
        private const string TOLL_FREE = "TollFree";
        private const string PROVINCE = "Province";
        private const string PHONE_LABEL1 = "PhoneLabel";
        private const string PHONE_LABEL2 = "PhoneLabel2";
        private const string COPYRIGHT_FROM = "CopyrightFrom";
        private const string COPYRIGHT_TO = "CopyrightTo";

        /// <summary>
        /// Holds the registry path of the first installed version found with a non-empty
        /// InstallPath1. It is null when none is found.
        /// </summary>
        private string registryPathInstalledProduct;
        #endregion

        #region Private Members

        private IWorkContext workContext;
        private List<IMvpPresenter> registeredMvpPresenters;
        /// <summary>
        /// One shared instance. UnRegisterMvpPresenter clears it after the last presenter leaves,
        /// so the next GetInstance rebuilds it and rereads the registry and instrument.
        /// </summary>
        private static AboutModel instance;
        private AboutInfo aboutInfo;
        private Ralsanex.Kernos.Framework.Core.Action m_viewLicenseAgreementAction = null;
        private String m_copyrightinformation;
        private String licenseFile;
        /// <summary>
        /// Set as a side effect of getRegistryPathForApplication, and read by setApplicatonVersion,
        /// so the path lookup must run first.
        /// </summary>
        private String version;
        #endregion

        #region Public Members

        
        
        public AboutInfo AboutInformation
        {
            set
            {
                this.aboutInfo = value;
            }
            get
            {
                return this.aboutInfo;
            }
        }

        #endregion


        ///// <summary>
        ///// Caption for the phone number 1.
        ///// </summary>
        ///// <title>Phone caption 1</title>
        ///// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        private string m_phoneNumber1Caption = RC.TC_US_AND_CANADA + RC.SYMBOL_COLON;
        /////// <summary>
        /////// Caption for the phone number 2.
        /////// </summary>
        /////// <title>Phone caption 2</title>
        /////// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>      
        private string m_phoneNumber2Caption = RC.TC_INTERNATIONAL + RC.SYMBOL_COLON;

        ///// <summary>
        ///// Product version details.
        ///// </summary>
        ///// <title>Product version details</title>
        ///// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        private List<string> m_productVersionDetails = new List<string>();

        #region Constructors/Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workContext"></param>
        private AboutModel(IWorkContext workContext)
        {
            this.workContext = workContext;
            this.registeredMvpPresenters = new List<IMvpPresenter>();
            this.aboutInfo = new AboutInfo();
            // Values must be set before the model and serial lines below are built, because those
            // lines copy aboutInfo at construction.
            SetValues();
            // The license action exists only when License.rtf sits next to the executable.
            // Otherwise ViewLicenseAgreementAction stays null.
            licenseFile = Application.StartupPath + "\\" + @"License.rtf";
            if (File.Exists(licenseFile))
            {
                m_viewLicenseAgreementAction = new ShowTextViewerAction(licenseFile, RC.APPLICATION_NAME);
            }
            // Example: "Model: " followed by ModuleModel, then "Serial Number: " followed by the
            // serial. This assumes the resource text; the strings are fixed once at construction.
            m_productVersionDetails.AddRange(new string[]
            {
                RC.TC_MODEL + RC.SYMBOL_COLON + " " + this.aboutInfo.ModuleModel,
                RC.TC_SERIAL_NUMBER + RC.SYMBOL_COLON + " " + this.aboutInfo.ModuleSerialNumber
            });
        }

        /// <summary>
        /// This method sets the values used by the About dialog to display the required
        /// information regarding the application and associated Peripheral
        /// </summary>
        private void SetValues()
        {
            RegistryKey key = null;
            RegistryKey subKey = null;

            try
            {
                // Must run before setApplicatonVersion, because it fills the version field that
                // method parses.
                registryPathInstalledProduct = this.getRegistryPathForApplication();

				setApplicatonVersion();
				setModuleModel();
				setModuleSerialNumber();
				setProductName();

                key = Registry.LocalMachine.OpenSubKey(REGISTRY_PATH);
                if (registryPathInstalledProduct != null)
                {
                    subKey = Registry.LocalMachine.OpenSubKey(registryPathInstalledProduct);
                }

                if (key != null)
                {
                    if (subKey != null)
                    {
                        setCopyrightFrom(subKey);
                        setCopyrightTo(subKey);
                        setCopyrightString();
					}
					else
					{
						// With no installed-product key, a fixed starting year is used in place of
						// the registry range.
						SetCopyrightString(string.Format(RC.SC_COPYRIGHT, "2011", RC.SC_COMPANY_NAME_DORLEREX));
					}

                    setFax(key);
                    setMailSupport(key);
                    setPhone1(key);
                    setPhone2(key);
                    setWebSupport(key);
                }
                else
                {
                    aboutInfo.CopyrightTo = string.Empty;
                    aboutInfo.CopyrightFrom = string.Empty;
                    aboutInfo.Fax = string.Empty;
                    aboutInfo.MailSupport = string.Empty;
                    aboutInfo.Phone1 = string.Empty;
                    aboutInfo.Phone2 = string.Empty;
                    aboutInfo.WebSupport = string.Empty;
                }
            }
            catch
            {
            }
        }

        private void setModuleSerialNumber()
        {
            aboutInfo.ModuleSerialNumber = workContext.Services.GetService<IInstrumentManager>().ModuleSerialNumber;
        }

        private void setModuleModel()
        {
            aboutInfo.ModuleModel = workContext.Services.GetService<IInstrumentManager>().ModuleName;
        }

        /// <summary>
        /// Identical years after trimming and lower-casing give a single-year string such as
        /// "2015". Otherwise the range template is used, as in "2011" to "2015". Both years must be
        /// non-null.
        /// </summary>
        private void setCopyrightString()
        {
            string CopyrightString = string.Empty;
            string copyrightTo = this.aboutInfo.CopyrightTo.ToLower();
            string copyrightFrom = this.aboutInfo.CopyrightFrom.ToLower();

            if (copyrightTo.Trim() == copyrightFrom.Trim())
            {
                CopyrightString = string.Format(RC.SC_COPYRIGHT, copyrightFrom, RC.SC_COMPANY_NAME_DORLEREX);
            }
            else
            {
                CopyrightString = string.Format(RC.SC_COPYRIGHT_TO_FROM, copyrightFrom, copyrightTo, RC.SC_COMPANY_NAME_DORLEREX);
            }

            this.SetCopyrightString(CopyrightString);
        }

        private void SetCopyrightString(string copyright)
        {
            this.m_copyrightinformation = copyright;
        }

        ///// <summary>
        ///// Return the installed product registry path location.
        ///// </summary>
        ///// <returns>string with path of registry key.</returns>
        ///// <title>getRegistryPathForApplication</title>
        ///// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        private string getRegistryPathForApplication()
        {
			// Opened read-only. Subkeys are enumerated in registry order, not sorted by version.
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ralsanex\Installed Products\DORLEREX\Mini ToolBox\OTDR", false))
            {
                if (key != null)
                {
					// Get the version directories
					string[] versionsDirectories = key.GetSubKeyNames();

					// Loop through the version directories, find the first one with a non-empty InstallPath1 string.
					foreach (string versionDir in versionsDirectories)
					{
						// Get the version directory
						using (RegistryKey versionKey = key.OpenSubKey(versionDir, false))
						{
							// version is overwritten on every pass. If no subkey qualifies, it
							// ends up as the last subkey name while the method returns null.
							version = versionDir; 

							// Get the installation path string
							string installationPath = versionKey.GetValue("InstallPath1", string.Empty).ToString();

							// Make sure the installation path string isn't empty or null
							if (!string.IsNullOrEmpty(installationPath))
							{
								// Build the registry path of this installed version.
								return @"SOFTWARE\Ralsanex\Installed Products\DORLEREX\Mini ToolBox\OTDR" + @"\" + versionDir;
							}
						}
					}
                }
            }

            return null;
        }

        ///// <summary>
        ///// Method sets the application version.
        ///// </summary>
        ///// <title>setApplicatonVersion</title>
        ///// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        private void setApplicatonVersion()
        {
            if (!string.IsNullOrEmpty(this.version))
            {
				// Throws on a name that is not a valid Version string; the exception is caught by
				// SetValues. A two-part name such as "2.3" gives Build = -1.
				Version systemVersion = new Version(this.version);

				// Example: "2.3" or "2.3.0" shows as "2.3", while "2.3.4" shows as "2.3 SP 4". The
				// revision part is never shown.
				if (systemVersion.Build <= 0)
				{
					aboutInfo.ApplicationVersion = string.Format("{0}.{1}", systemVersion.Major, systemVersion.Minor);
				}
				else
				{
					aboutInfo.ApplicationVersion = string.Format("{0}.{1} SP {2}", systemVersion.Major, systemVersion.Minor, systemVersion.Build);
				}
			}
            else
            {
                // Used when no version subkey was read.
                aboutInfo.ApplicationVersion = "1.0";
            }
        }
        /// <summary>
        /// Method sets the web support URI.
        /// </summary>
        /// <param name="key"></param>
        /// <title>setWebSupport</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        private void setWebSupport(RegistryKey key)
        {
            // A missing value becomes an empty string, so the About page never shows null for this
            // field. The same holds for each setter below.
            object value = key.GetValue(WEB_SUPPORT);
            if (value != null)
                aboutInfo.WebSupport = value.ToString();
            else
                aboutInfo.WebSupport = string.Empty;
        }

        /// <summary>
        /// Method sets the application name.
        /// </summary>
        /// <title>setProductName</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        private void setProductName()
        {
            aboutInfo.ProductName = RC.APPLICATION_NAME;
        }

        /// <summary>
        /// Method sets the phone number for international calls.
        /// </summary>
        /// <param name="key">The key value.</param>
        /// <title>setPhone2</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        private void setPhone2(RegistryKey key)
        {
            object value = key.GetValue(PHONE2);
            if (value != null)
                aboutInfo.Phone2 = value.ToString();
            else
                aboutInfo.Phone2 = string.Empty;
        }

        /// <summary>
        /// Method sets the phone number for toll-free calls.
        /// </summary>
        /// <param name="key">The key value.</param>
        /// <title>setPhone1</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        private void setPhone1(RegistryKey key)
        {
            object value = key.GetValue(PHONE1);
            if (value != null)
                aboutInfo.Phone1 = value.ToString();
            else
                aboutInfo.Phone1 = string.Empty;
        }

        /// <summary>
        /// Method sets the mail support string.
        /// </summary>
        /// <param name="key">The key value.</param>
        /// <title>setMailSupport</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        private void setMailSupport(RegistryKey key)
        {
            object value = key.GetValue(MAIL_SUPPORT);
            if (value != null)
                aboutInfo.MailSupport = value.ToString();
            else
                aboutInfo.MailSupport = string.Empty;
        }

        /// <summary>
        /// Method sets the fax number.
        /// </summary>
        /// <param name="key">The key value.</param>
        /// <title>setFax</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        private void setFax(RegistryKey key)
        {
            object value = key.GetValue(FAX);
            if (value != null)
                aboutInfo.Fax = value.ToString();
            else
                aboutInfo.Fax = string.Empty;
        }

        /// <summary>
        /// Method sets the copyright string ending year.
        /// </summary>
        /// <param name="key">The key value.</param>
        /// <title>setCopyrightTo</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        private void setCopyrightTo(RegistryKey key)
        {
            object value = key.GetValue(COPYRIGHT_TO);
            if (value != null)
                aboutInfo.CopyrightTo = value.ToString();
            else
                aboutInfo.CopyrightTo = string.Empty;
        }

        /// <summary>
        /// Method sets the copyright string beginning year.
        /// </summary>
        /// <param name="key">The key value.</param>
        /// <title>setCopyrightFrom</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>        
        private void setCopyrightFrom(RegistryKey key)
        {
            object value = key.GetValue(COPYRIGHT_FROM);
            if (value != null)
                aboutInfo.CopyrightFrom = value.ToString();
            else
                aboutInfo.CopyrightFrom = string.Empty;
        }


        #endregion

        #region IMvpModel Members

        /// <summary>
        /// Gets the single instance of the about model, creating it if needed.
        /// </summary>
        /// <param name="workContext"></param>
        /// <returns>The about model instance.</returns>
        /// <title>GetInstance</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        public static AboutModel GetInstance(IWorkContext workContext)
        {
            if (instance == null)
            {
                instance = new AboutModel(workContext);
            }
            return instance;
        }

        /// <summary>
        /// Save the Model
        /// </summary>
        /// <returns>
        /// Always true.
        /// </returns>        
        /// <title>SaveModel</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        public bool SaveModel()
        {
            return true;
        }



        /// <summary>
        /// Registers an mvp presenter
        /// </summary>
        /// <param name="mvpPresenter">Mvp Presenter that is going to be registered</param>
        /// <title>RegisterMvpPresenter</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // Duplicate registrations are ignored, so one unregister is enough to remove a
            // presenter.
            if (!registeredMvpPresenters.Contains(mvpPresenter))
            {
                registeredMvpPresenters.Add(mvpPresenter);
            }
        }

        /// <summary>
        /// Unregisters an mvp presenter
        /// </summary>
        /// <param name="mvpPresenter">Mvp Presenter that is going to be unregistered</param>
        /// <title>UnRegisterMvpPresenter</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // Removing the last presenter drops the shared instance, so it is rebuilt on the next
            // use.
            registeredMvpPresenters.Remove(mvpPresenter);
            if (registeredMvpPresenters.Count == 0)
                instance = null;
        }

        /// <summary>
        /// Save Model mvp
        /// </summary>
        /// <param name="mvpPresenter">Mvp Presenter requesting the save.</param>
        /// <returns>true</returns>
        /// <title>SaveModel</title>
        /// <userstory>cuif_folder_functionnality/cuif_folder_functionnality.htm</userstory>
        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            return true;
        }

        #endregion

        public override string ApplicationName
        {
            get { return this.aboutInfo.ProductName; }
        }

        public override string AboutWindowTitle
        {
            get { return RC.ABOUT_TITLE; }
        }

        public override string CopyRightInformation
        {
            get { return this.m_copyrightinformation; }
        }

        public override string EMail
        {
            get { return this.aboutInfo.MailSupport; }
        }

        public override string FaxNumber
        {
            get { return this.aboutInfo.Fax; }
        }

        public override string PhoneNumber1Caption
        {
            get { return m_phoneNumber1Caption; }
        }

        public override string PhoneNumber1Value
        {
            get { return this.aboutInfo.Phone1; }
        }

        public override string PhoneNumber2Caption
        {
            get { return m_phoneNumber2Caption; }
        }

        public override string PhoneNumber2Value
        {
            get { return this.aboutInfo.Phone2; }
        }

        public override string ProductVersion
        {
            // Example: application name followed by a space and "2.3 SP 4".
            get { return System.String.Format("{0} {1}", RC.APPLICATION_NAME, this.aboutInfo.ApplicationVersion); }
        }

        public override List<string> ProductVersionDetails
        {
            get { return this.m_productVersionDetails; }
        }

        /// <summary>
        /// Null when License.rtf was absent at construction.
        /// </summary>
        public override Ralsanex.Kernos.Framework.Core.Action ViewLicenseAgreementAction
        {
            get { return m_viewLicenseAgreementAction; }
        }

        public override string Website
        {
            get { return this.aboutInfo.WebSupport; }
        }
    }

    #region structures

    /// <summary>
    /// Plain field holder. Fields stay null until SetValues reaches them.
    /// </summary>
    public class AboutInfo
    {
        /// <summary>
        /// Product name.
        /// </summary>
        internal string ProductName;
        /// <summary>
        /// Support e-mail address.
        /// </summary>
        internal string MailSupport;
        /// <summary>
        /// Web support URI.
        /// </summary>
        internal string WebSupport;
        /// <summary>
        /// Phone number. For toll-free calls.
        /// </summary>
        internal string Phone1;
        /// <summary>
        /// Phone number. For international calls.
        /// </summary>
        internal string Phone2;
        /// <summary>
        /// Fax number.
        /// </summary>
        internal string Fax;
        /// <summary>
        /// Copyright year, beginning
        /// </summary>
        internal string CopyrightFrom;
        /// <summary>
        /// Copyright year, ending
        /// </summary>
        internal string CopyrightTo;
        /// <summary>
        /// Application version.
        /// </summary>
        internal string ApplicationVersion;
        /// <summary>
        /// Instrument name.
        /// </summary>
        internal string ModuleModel;
        /// <summary>
        /// Instrument serial number.
        /// </summary>
        internal string ModuleSerialNumber;
    }

    #endregion
}
