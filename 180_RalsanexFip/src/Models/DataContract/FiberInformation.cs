using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Models.DataContract
{
    /// <summary>
    /// Serializable record giving the direction in which the connector's locations are read.
    /// </summary>
    [DataContract(Name = "FiberInformation")]
    [Serializable]
    public class FiberInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FiberInformation"/> class.
        /// </summary>
        public FiberInformation()
        {
        }

        /// <summary>
        /// LocationsDirection of the inspected connector.
        /// </summary>
        /// <seealso cref="LocationsDirection"/>
        [DataMember(IsRequired = false)]
        public LocationsDirection LocationDirection { get; set; }
    }
}
