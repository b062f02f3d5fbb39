/*
 * The OPM kind of MeasurementBase, serialized under the contract name "Measurement", with its
 * payload in OpmResultData.
 */
using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Core.Converters;

namespace Com.Dorlerex.Models.Opm
{
    [Serializable]
    [DataContract(Name = "Measurement")]
    public class OpmResult : MeasurementBase
    {
        public const string TypeID = "OPM";

        /// <summary>
        /// Stamps Type with TypeID, so every instance built here is tagged as OPM.
        /// </summary>
        public OpmResult() : base()
        {
            this.Type = TypeID;
        }

        [DataMember(IsRequired = true)]
        public OpmResultData OpmResultData { get; set; }
    }
}
