#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.FastReporter.ContractLayer.Enums;

#endregion

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    /// <summary>
    /// Job details attached to each measurement. IsModified is set by the BaseJobFile update
    /// methods.
    /// </summary>
    public class JobFileData
    {
        public Guid JobId { get; set; }

        public Guid TestId { get; set; }

        public Guid ResultId { get; set; }

        public Guid TestIdentifierId { get; set; }

        public string TestComments { get; set; }

        public string PredefinedTestComments { get; set; }

        public bool IsModified { get; set; }

        public object DataReaderObject { get; set; }

        public string FilePath { get; set; }

        public string TestIdentifierName { get; set; }

        public string JobComment { get; set; }

        public string PredefinedJobComment { get; set; }

        public Verdict Verdict { get; set; }

        public bool IsRawDataAvailable { get; set; }

        /// <summary>
        /// Holds an open stream. Whoever sets it is responsible for disposing of it.
        /// </summary>
        public FileStream FileStream { get; set; }

        /// <summary>
        /// Flag to indicate whether raw data is present or not in file not in the database
        /// </summary>
        public bool IsRawDataPresentInFile { get; set; }

        /// <summary>
        /// Gets the  valid file extensions that should be present in the save as drop down
        /// </summary>
        public List<string> SaveAsSupportedExtensions { get; } = new List<string>();
    }
}
