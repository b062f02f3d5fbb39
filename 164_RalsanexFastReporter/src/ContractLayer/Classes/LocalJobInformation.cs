#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    /// <summary>
    /// Summary row for a local job. Selected starts as true.
    /// </summary>
    public sealed class LocalJobInformation
    {
        /// <summary>
        /// Gets or sets selected property for job
        /// </summary>
        public bool Selected { get; set; } = true;

        /// <summary>
        /// Gets or sets the job identifier
        /// </summary>
        public string JobId { get; set; }

        /// <summary>
        /// Gets or sets the job name
        /// </summary>
        public string JobName { get; set; }

        /// <summary>
        /// Gets or sets the list of test points
        /// </summary>
        public List<TestPointInformation> TestPoints { get; set; }

        /// <summary>
        /// Gets or sets the result Count
        /// </summary>
        public int ResultCount { get; set; }

        /// <summary>
        /// Gets or sets the job created date assigned in the JobValidator
        /// </summary>
        public DateTime DateModified { get; set; }

        /// <summary>
        /// Gets or sets the job created date assigned in the JobValidator for display
        /// </summary>
        public string DateModifiedDisplay { get; set; }
    }
}
