/*
 * Data contract for the hardware used. UnitA is required, and UnitB is optional and stays null
 * when absent.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models.Core
{
    [Serializable]
    [DataContract(Name = "Hardware")]
    public class Hardware
    {
        [DataMember(IsRequired = true)]
        public UnitInfo UnitA { get; set; }

        [DataMember(IsRequired = false)]
        public UnitInfo UnitB { get; set; }
    }
}
