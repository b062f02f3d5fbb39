using Ralsanex.Catalog.Optical;

namespace Ralsanex.Catalog.Olm.Models
{
    /// <summary>
    /// Name and status are fixed after construction; only the measurement index can change.
    /// </summary>
    public class LinkStatusInformation
    {
        private readonly string linkName;
        private readonly PassFailStatus passFailStatus;
        private int measurementIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkStatusInformation"/> class.
        /// </summary>
        /// <param name="linkName">Name of the link.</param>
        /// <param name="passFailStatus">The pass fail status.</param>
        /// <param name="index">The measurement index.</param>
        public LinkStatusInformation(string linkName, PassFailStatus passFailStatus, int index)
        {
            this.linkName = linkName;
            this.passFailStatus = passFailStatus;
            this.measurementIndex = index;
        }

        /// <summary>
        /// Gets the name of the link.
        /// </summary>
        /// <value>
        /// The name of the link.
        /// </value>
        public string LinkName
        {
            get { return linkName; }
        }

        /// <summary>
        /// Gets the pass fail status.
        /// </summary>
        /// <value>
        /// The pass fail status.
        /// </value>
        public PassFailStatus PassFailStatus
        {
            get { return passFailStatus; }
        }

        /// <summary>
        /// Gets or sets the measurement index.
        /// </summary>
        /// <value>
        /// The measurement index.
        /// </value>
        public int MeasurementIndex
        {
            get { return measurementIndex; }
            set { this.measurementIndex = value; }
        }
    }
}
