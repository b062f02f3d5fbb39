using System;
using System.Runtime.Serialization;


namespace Ralsanex.Fip.Models.DataContract
{
    /// <summary>
    /// Hardware details of the two modules used in a measurement.
    /// </summary>
    [DataContract(Name = "Hardware")]
    [Serializable]
    public class Hardware
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Hardware"/> class.
        /// </summary>
        public Hardware()
        {
            // Only UnitA is created here; UnitB stays null until set.
            UnitA = new Unit();
        }

        /// <summary>
        /// Hardware information of the module having RX wired.
        /// </summary>
        /// <seealso cref="Unit"/>
        [DataMember(IsRequired = false)]
        public Unit UnitA { get; set; }

        /// <summary>
        /// Hardware information of the module having TX wired.
        /// </summary>
        /// <seealso cref="Unit"/>
        [DataMember(IsRequired = false)]
        public Unit UnitB { get; set; }
    }
}
