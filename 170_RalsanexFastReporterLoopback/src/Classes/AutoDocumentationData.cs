using System;
using System.Linq;
using System.Text;

namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    /// Defines the type of auto documentation
    /// </summary>
    public enum DocumentationType
    {
        /// <summary>DocumentationType = New </summary>
        New,

        /// <summary>DocumentationType = FromFile </summary>
        FromFile,

        // The documentation the iOLM plug-in's loopback (157) applies: from the analysis, from the user interface, or
        // user-defined (automatic renaming).
        AnalysisDocumentation,
        UIDocumentation,
        UserDefined
    }

    /// <summary>
    /// Data for auto documentation 
    /// </summary>
    public class AutoDocumentationData
    {
        #region Constructor

        /// <summary>
        /// Constructor for the measurement auto documentation data class
        /// </summary>
        public AutoDocumentationData()
        {
            // Every identifier starts with the shared "None" caption, so
            // ServiceRepository.CommonResourceManager must be set before this constructor runs or
            // the lookup throws.
            this.Identifier1.Caption= this.Identifier2.Caption=this.Identifier3.Caption=this.Identifier4.Caption=this.Identifier5.Caption = ServiceRepository.CommonResourceManager.GetString("None");

            // Identifiers 1 and 2 are included in file names by default; 3 to 5 stay false.
            this.Identifier1.UseInFileName = this.Identifier2.UseInFileName = true;

            // These two lines set the same flags as the chained assignment above and change
            // nothing.
            this.Identifier1.UseInFileName = true;
            this.Identifier2.UseInFileName = true;

        }
        #endregion Constructor

        #region Public Methods

        #region Properties

        /// <summary>
        /// Identifier 1 properties
        /// </summary>
        public IdentifierProperties Identifier1 { get; } = new IdentifierProperties();

        /// <summary>
        /// Identifier 2 properties
        /// </summary>
        public IdentifierProperties Identifier2 { get; } = new IdentifierProperties();

        /// <summary>
        /// Identifier 3 properties
        /// </summary>
        public IdentifierProperties Identifier3 { get; } = new IdentifierProperties();

        /// <summary>
        /// Identifier 4 properties
        /// </summary>
        public IdentifierProperties Identifier4 { get; } = new IdentifierProperties();

        /// <summary>
        /// Identifier 5 properties
        /// </summary>
        public IdentifierProperties Identifier5 { get; } = new IdentifierProperties();
        /// <summary>
        /// Flag to indicate if thresholds from configuration needs to be applied
        /// </summary>
        public bool ApplyThresholdsFromConfig { get; set; }

        /// <summary>
        /// Type of documentation to be applied
        /// </summary>
        public DocumentationType ApplyNewDocumentation { get; set; }

        /// <summary>
        /// Pair type selected for Wavelength identifier value.
        /// </summary>
        public PairType Identifier3ValuePairType { get; set; }

        /// <summary>
        /// Flag to indicate that user has selected paired value option.
        /// </summary>
        public bool IsPairedValueSupported { get; set; }

        /// <summary>
        /// Value of Wavelength identifier for file 1. 
        /// It is used when user selects 'NONE' pair type  and wishes to differentiate the identifier values between the pairs.
        /// By default this value will be equal to the Wavelength identifier value .
        /// </summary>
        public string Identifier3ValueForFile1 { get; set; }

        /// <summary>
        /// Value of Wavelength identifier for file 2 
        /// It is used when user selects 'NONE' pair type  and wishes to differentiate the identifier values between the pairs.
        /// By default this value will be equal to the Wavelength identifier value.
        /// </summary>
        public string Identifier3ValueForFile2 { get; set; }

        /// <summary>
        /// Value of Wavelength identifier for file 3 
        /// It is used when user selects 'NONE' pair type  and wishes to differentiate the identifier values between the pairs.
        /// By default this value will be equal to the Wavelength identifier value.
        /// </summary>
        public string Identifier3ValueForFile3 { get; set; }

        /// <summary>
        /// Value of Wavelength identifier for file 4
        /// It is used when user selects 'NONE' pair type  and wishes to differentiate the identifier values between the pairs.
        /// By default this value will be equal to the Wavelength identifier value.
        /// </summary>
        public string Identifier3ValueForFile4 { get; set; }

        /// <summary>
        /// Flag to indicate if inversion is by file name.
        /// Inversion by file name is used for identifying files and measurement pair.
        /// This is used to indentify module A-B and module B-A files .
        /// </summary>
        public bool InvertByFileName { get; set; }

        /// <summary>
        /// Prefix of link identifier value
        /// </summary>
        public string Identifier2Prefix { get; set; }

        /// <summary>
        /// Suffix starting index of link identifier value
        /// </summary>
        public int Identifier2Suffix { get; set; }

        /// <summary>
        /// Number of digits to be used for link identifier value
        /// </summary>
        public int Identifier2NumberOfDigits { get; set; }
        #endregion Properties
        #endregion Public Methods
    }
}
