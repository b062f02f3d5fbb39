using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// A class to hold the maximum allowed value for a ferrule zone
    /// </summary>
    [Serializable]
    [DataContract(Name = "FerruleZone")]
    [DebuggerDisplay("{Name}")]
    public class FerruleZone : ZoneBase
    {
        //------------------------------------------------------------- 
        /// <summary>
        /// The default contructor.
        /// </summary>
        public FerruleZone()
            : base()
        {
        }


        //------------------------------------------------------------- 
        /// <summary>
        /// A copy constructor.
        /// </summary>
        /// <param name="other"></param>
        public FerruleZone(FerruleZone other)
            : base(other)
        {
        }
    }
}
