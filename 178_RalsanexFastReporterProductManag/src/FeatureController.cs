/*
 * Holds one product build's settings: feature flags, the batch and multi-file switch tables,
 * branding and contact text, images, file paths, supported-item lists and licence flags. Every
 * property is a plain get/set over its private field, with no checks. INIFileReader.ReadFromFile
 * fills an instance by running BinaryFormatter over a file, which restores these private fields by
 * name. Renaming a field, or changing its type, therefore stops older files from loading. Its
 * binder accepts only System.Drawing types, types from this assembly, and string, bool, int and
 * the listed collections from mscorlib. Adding a field of another runtime type, such as DateTime
 * or List<int>, makes reading throw a SerializationException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.FastReporter.ProductManagement
{
    /// <summary>
    /// Name:        FeatureController
    /// Description: Class to control product features.
    /// The features included here related to both Task Controller and FastReporter Product Management
    /// </summary>

    [Serializable()] 
    public partial class FeatureController
    {   
        /// <summary>
        /// The support flags are false on a new instance until they are set or restored from a
        /// file.
        /// </summary>
        private bool supportProject;
        public bool SupportProject
        {
            get { return this.supportProject; }
            set { this.supportProject = value; }
        }

        private bool supportAutoDocumentation;
        public bool SupportAutoDocumentation
        {
            get { return this.supportAutoDocumentation; }
            set { this.supportAutoDocumentation = value; }
        }

        private bool supportReport;
        public bool SupportReport
        {
            get { return this.supportReport; }
            set { this.supportReport = value; }
        }

        private bool supportDuplicateMeasurement;
        public bool SupportDuplicateMeasurement
        {
            get { return this.supportDuplicateMeasurement; }
            set { this.supportDuplicateMeasurement = value; }
        }

        private bool supportMatchedFiles;
        public bool SupportMatchedFiles
        {
            get { return this.supportMatchedFiles; }
            set { this.supportMatchedFiles = value; }
        }       

        /// <summary>
        /// The getter hands out the stored dictionary itself, so a caller that adds or changes
        /// entries changes this controller. The value is null until it is assigned.
        /// </summary>
        private Dictionary<String, bool> batchProcessing;
        public Dictionary<String, bool> BatchProcessing
        {
            get { return this.batchProcessing; }
            set { this.batchProcessing = value; }
        }

        /// <summary>
        /// The reader's binder admits only the default string equality comparer. A table built with
        /// a custom comparer such as StringComparer.OrdinalIgnoreCase therefore cannot be read back
        /// from a file.
        /// </summary>
        private Dictionary<String, bool> multipleFileOpening;
        public Dictionary<string, bool> MultipleFileOpening
        {
            get { return this.multipleFileOpening; }
            set { this.multipleFileOpening = value; }
        }

        /// <summary>
        /// Stored as given, with no range check. Any int is accepted.
        /// </summary>
        private int mode;
        public int Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        /// <summary>
        /// Not checked or looked up here. The value is only stored and returned.
        /// </summary>
        private int oemId;
        public int OemId
        {
            get { return this.oemId; }
            set { this.oemId = value; }
        }

        /// <summary>
        /// The contact and address strings stay null unless set, so display code must allow for
        /// null.
        /// </summary>
        private String website;
        public String Website
        {
            get { return website; }
            set { website = value; }
        }

        private String eMail;
        public String EMail
        {
            get { return eMail; }
            set { eMail = value; }
        }

        private String fax;
        public String Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        private String phoneInternational;
        public String PhoneInternational
        {
            get { return phoneInternational; }
            set { phoneInternational = value; }
        }

        private String phoneTollFree;
        public String PhoneTollFree
        {
            get { return phoneTollFree; }
            set { phoneTollFree = value; }
        }

        private String addressLine1;
        public String AddressLine1
        {
            get { return addressLine1; }
            set { addressLine1 = value; }
        }

        private String addressLine2;
        public String AddressLine2
        {
            get { return addressLine2; }
            set { addressLine2 = value; }
        }

        private String addressLine3;
        public String AddressLine3
        {
            get { return addressLine3; }
            set { addressLine3 = value; }
        }

        private String addressLine4;
        public String AddressLine4
        {
            get { return addressLine4; }
            set { addressLine4 = value; }
        }

        private String companyName;
        public String CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        private String contactName;
        public String ContactName
        {
            get { return contactName; }
            set { contactName = value; }
        }
     
        private String productName;
        public String ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        /// <summary>
        /// Each image property returns the stored instance. Disposing it through one caller leaves
        /// a disposed image for every later reader. These System.Drawing types get past the
        /// reader's binder through default binding.
        /// </summary>
        private Image splashScreenImage;
        public Image SplashScreenImage
        {
            get { return splashScreenImage; }
            set { splashScreenImage = value; }
        }

        private Image trialFormImage;
        public Image TrialFormImage
        {
            get { return trialFormImage; }
            set { trialFormImage = value; }
        }

        private Image aboutFormLogoImage;
        public Image AboutFormLogoImage
        {
            get { return aboutFormLogoImage; }
            set { aboutFormLogoImage = value; }
        }

        /// <summary>
        /// The icon is held by reference like the images, and serializes with the rest of the
        /// controller.
        /// </summary>
        private Icon applicationIcon;
        public Icon ApplicationIcon
        {
            get { return applicationIcon; }
            set { applicationIcon = value; }
        }

        /// <summary>
        /// The path properties are kept as plain strings. Nothing here checks that the paths exist
        /// or are well formed.
        /// </summary>
        private String helpFilePath;
        public String HelpFilePath
        {
            get { return helpFilePath; }
            set { helpFilePath = value; }
        }

        private String factoryDefaultTemplatePath;
        public String FactoryDefaultTemplatePath
        {
            get { return factoryDefaultTemplatePath; }
            set { factoryDefaultTemplatePath = value; }
        }

        private String reportTemplatePath;
        public String ReportTemplatePath
        {
            get { return reportTemplatePath; }
            set { reportTemplatePath = value; }
        }

        private String preDefinedThresholdFilesPath;
        public String PreDefinedThresholdFilesPath
        {
            get { return preDefinedThresholdFilesPath; }
            set { preDefinedThresholdFilesPath = value; }
        }

        private String registrationEmail;
        public String RegistrationEmail
        {
            get { return registrationEmail; }
            set { registrationEmail = value; }
        }
        /// <summary>
        /// The version is a free-form string and is never parsed or compared here.
        /// </summary>
        private String version;
        
        public String Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Allowed by the reader's binder as List&lt;string&gt;. It stays null unless assigned, and
        /// the getter returns the live list.
        /// </summary>
        private List<string> supportedFoa;  
        public List<string> SupportedFoa
        {
            get { return supportedFoa; }
            set { supportedFoa = value; }
        }

        private List<string> supportedMeasurements;
        public List<string> SupportedMeasurements
        {
            get { return supportedMeasurements; }
            set { supportedMeasurements = value; }
        }

        /// <summary>
        /// Held only as text. Nothing in this class opens or reads the location.
        /// </summary>
        private string applicationVersionRegPath;
        public string ApplicationVersionRegPath
        {
            get { return applicationVersionRegPath; }
            set { applicationVersionRegPath = value; }
        }

        /// <summary>
        /// This flag is only stored. No date or trial period is worked out in this class.
        /// </summary>
        private bool istrialExpired;
        public bool IstrialExpired
        {
            get { return istrialExpired; }
            set { istrialExpired = value; }
        }

        /// <summary>
        /// This flag is only stored. Nothing here compares it with the running process.
        /// </summary>
        private bool isFr64Bit;
        public bool IsFr64Bit
        {
            get { return isFr64Bit; }
            set { isFr64Bit = value; }
        }
    }
}
