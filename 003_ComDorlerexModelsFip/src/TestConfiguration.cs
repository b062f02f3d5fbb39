/*
 * Data-contract model that ties one TestSetup to its threshold sets. It also carries an id, a
 * display name, a schema tag, and a flag telling whether its threshold set is standard. Besides
 * the empty constructor, a copy constructor deep-copies the setup and the threshold sets.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Com.Dorlerex.Models.Core;

namespace Com.Dorlerex.Models.Fip
{
    [ DataContract( Name = "TestConfiguration" ) ]
    [ Serializable ]
    public class TestConfiguration
    {
        public TestConfiguration()
        { }

        /// <summary>
        /// other and other.TestSetup must both be non-null, because the TestSetup copy constructor
        /// reads the setup's members. A null ThresholdSets array stays null instead of becoming
        /// empty.
        /// </summary>
        public TestConfiguration ( TestConfiguration other )
        {
            Id = other.Id;
            TestConfigName = other.TestConfigName;
            Schema = other.Schema;

            TestSetup = new TestSetup( other.TestSetup );

            ThresholdSets = 
                other.ThresholdSets?
                    .Select( ts => new FipThresholdSet( ts )).ToArray();

             IsStandard = other.IsStandard;
        }

        [ DataMember( IsRequired = true ) ]
        public string Id { get;  set; }

        [ DataMember( IsRequired = true ) ]
        public string TestConfigName { get;  set; }

        [ DataMember( IsRequired = true ) ]
        public string Schema { get;  set; }

        [ DataMember( IsRequired = true ) ]
        public TestSetup TestSetup { get; set; }

        [ DataMember( IsRequired = true ) ]
        public FipThresholdSet[] ThresholdSets { get; set; }

        [ DataMember( IsRequired = true ) ]
        public bool IsStandard { get;  set; }
    }
}
