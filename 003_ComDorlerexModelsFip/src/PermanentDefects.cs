using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// Class specifying the retry attempts for Permanent Defects
    /// </summary>
    public class PermanentDefects
    {

        /// <summary>
        /// The default constructor.
        /// </summary>
        public PermanentDefects()
        {
        }

        /// <summary>
        /// A copy constructor.
        /// </summary>
        /// <param name="other"></param>
        public PermanentDefects(PermanentDefects other)
        {
            // A plain two-field copy; both are value types, so the new object shares nothing with
            // the source.
            Retries = other.Retries;
            IsActive = other.IsActive;
        }

        /// <summary>
        /// Specifies the max number of times the probe should re-attempt to determine whether a
        /// defect is permanent or temporal defect.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int Retries { get;set; }

        /// <summary>
        /// Set to true when PD is actively assigned to the threshold in use, otherwise; false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsActive { get; set; }
    }
}
