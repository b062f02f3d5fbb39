/*
 * Holds optional point-count, resolution and position values as strings, together with a byte
 * array of points, under a data contract name. Clone first takes a memberwise copy and then gives
 * that copy its own Points array.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [DataContract(Name = "CidmOtdrDataPoints")]
    [Serializable]
    public class DataPoints : ICloneable
    {

        #region constructors

        public DataPoints()
        {
            // no implementation
        }

        #endregion

        #region public methods

        public virtual object Clone()
        {
            // MemberwiseClone leaves the copy pointing at the same Points array, so the next call
            // replaces it on the copy only.
            var result = (DataPoints)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        #endregion

        #region protected methods

        protected virtual void CloneReferenceMembers()
        {
            if (Points != null)
            {
                // ToArray allocates a new array, and bytes are values, so edits to the copy's
                // points never reach the original.
                Points = Points.ToArray();
            }
            
        }

        #endregion

        #region public properties

        [DataMember(IsRequired = false)]
        public string NumberOfPoints { get; set; }

        [DataMember(IsRequired = false)]
        public string Resolution { get; set; }

        [DataMember(IsRequired = false)]
        public string SpanStartDistance { get; set; }

        [DataMember(IsRequired = false)]
        public byte[] Points { get; set; }

        [DataMember(IsRequired = false)]
        public string FirstPointPosition { get; set; }

        #endregion
    }
}
