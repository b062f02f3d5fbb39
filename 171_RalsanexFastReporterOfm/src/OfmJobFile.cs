using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;

namespace Ralsanex.FastReporter.Ofm
{
    /// <summary>
    /// Defines an OFM job file.
    /// </summary>
    internal class OfmJobFile : BaseJobFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OfmJobFile" /> class.
        /// </summary>
        /// <param name="jobId">Job identifier.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="comment">Additional comments.</param>
        public OfmJobFile(System.Guid jobId, string fileName, string comment) : base(jobId, fileName, comment)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="OfmJobFile" /> class.
        /// </summary>
        /// <param name="jobId">Job identifier.</param>
        /// <param name="testFile">Generic test file reference.</param>
        public OfmJobFile(System.Guid jobId, ITestFile testFile) : base(jobId, testFile)
        {
        }
    }
}
