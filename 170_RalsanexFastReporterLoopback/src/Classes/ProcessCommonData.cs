using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Loopback.Interfaces;
using System;
using Ralsanex.FastReporter.Loopback.Classes;

namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    /// This is the common data object for the entire process which includes steps , selected options and more.
    /// </summary>
    public class ProcessCommonData 
    {
        /// <summary>
        /// Stores the dictionary for fastest measurements and their associated wavelengths
        /// </summary>
        public Dictionary<IMeasurement, List<string>> MeasurementCollection { get; set; }

        /// <summary>
        /// List of paired and unpaired objects <br/>
        /// When measurements are automatically paired , they are added as a single item in this list. 
        /// This list stores the list of paired objects and unpaired objects. <br/>
        /// After pairing the measurements, this list will be used for moving the measurements between two list boxes.
        /// </summary>
        public List<LoopbackMeasurementPair> MeasurementPairCollection { get; set; }

        /// <summary>
        /// Object for auto documentation data
        /// </summary>
        public AutoDocumentationData AutoDocumentationData { get; set; }
        
        /// <summary>
        /// Object to store naming details.
        /// </summary>
        public AutoNamingData AutoNamingData { get; set; }

        /// <summary>
        /// List of unpaired measurements
        /// </summary>
        public List<LoopbackMeasurementPair> UnMatchedPairs { get; set; }

        /// <summary>
        /// Loopback creation type (Unidirectional/ bidirectional)
        /// </summary>
        public LoopbackCreationType CreationType { get; set; }

        /// <summary>
        /// Extension to be added for unidirectional files
        /// </summary>
        public string UniDirExtension { get; set; }

        /// <summary>
        /// Extension to be added for bidirectional files
        /// </summary>
        public string BiDirExtension { get; set; }

        /// <summary>
        /// Loopback creation type  corresponding extension
        /// </summary>
        public Dictionary<LoopbackCreationType,string> ModeAndExtension { get; set; }

        /// <summary>
        /// Flag to indicate whether the measurements are sorted by wave length after pair ups.
        /// </summary>
        public bool AutoSortByWavelength { get; set; }

        /// <summary>
        /// Flag to indicate whether the measurements has custom identifiers.
        /// </summary>
        public bool DisplayCustomIdentifiers { get; set; }

        /// <summary>
        /// Flag to indicate whether to wavelenght column if there is wavelength information in measurement.
        /// </summary>
        public bool DisplayWavelengthColumn { get; set; }

        /// <summary>
        /// Flag to indiate whetner user decisoin on keeping the original file open after loopback creation.
        /// </summary>
        public bool KeepOriginalFilesInCurrentProject { get; set; }

        /// <summary>
        /// Collection of unique wavelengths of all measurements loaded into fastest.
        /// </summary>
        internal List<string> DistinctWavelengths { get; set; }
    }
}
