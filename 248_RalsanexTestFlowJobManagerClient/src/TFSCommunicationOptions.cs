namespace Ralsanex.TestFlow.JobManager.Client
{
    using System.Collections.Generic;
    using Definitions;

    /// <summary>
    /// This class defines the options related to S3 Communication
    /// </summary>
    public class TFSCommunicationOptions : ITFSCommunicationOptions
    {
        /// <summary>
        /// Gets or sets the server list.
        /// </summary>
        /// <value>
        /// The server list
        /// </value>
        public Dictionary<ServerNames, string> ServerList { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Copies the object
        /// </summary>
        /// <returns>
        /// A copy of the object
        /// </returns>
        public ITFSCommunicationOptions Copy()
        {
            // ServerList is shared with the copy, so changing the dictionary's entries affects
            // both objects.
            return new TFSCommunicationOptions()
            {
                Name = this.Name,
                ServerList = this.ServerList
            };
        }
    }
}
