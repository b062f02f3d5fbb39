/*
 * Data-contract record for a probe tip: a name and a tip id, both required when serialized, plus
 * an optional integer OldId.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;


namespace Com.Dorlerex.Models.Fip
{
    [DataContract( Name = "Tip" )]
    [Serializable]
    public class Tip
    {
        [ DataMember( IsRequired = true ) ]
        public string Name     { get; set; }

        [ DataMember( IsRequired = false ) ]
        public int    OldId    { get; set; }

        [ DataMember( IsRequired = true ) ]
        public string TipId    { get; set; }
    }
}
