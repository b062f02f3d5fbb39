/*
 * Holds the descriptive data for one fiber: color, code, ID, the two end locations and their
 * direction, ribbon, type, comment, length and how that length was measured. String setters turn
 * null or empty input into String.Empty, so those getters never return null. Clone makes a
 * memberwise copy that shares the Measure reference with the source. Restore copies the public
 * properties from another instance through the setters.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;

namespace Ralsanex.Seda
{
    [Serializable]
    public class FiberInformation : ICloneable
    {
        private string color = String.Empty;
        private FiberCode code;
        private string id = String.Empty;
        private string locationA = String.Empty;
        private string locationB = String.Empty;
        private string ribbon = String.Empty;
        private string type = String.Empty;
        private string comment = String.Empty;
        /// <summary>
        /// NaN marks a length that has not been set; NaN never equals anything, itself included, so
        /// test for it with double.IsNaN.
        /// </summary>
        private double length = double.NaN;
        /// <summary>
        /// Kept as an int and exposed through LengthMode, which casts in both directions; any int
        /// round-trips, including ones that match no LengthMeasurementMode member.
        /// </summary>
        private int lengthMeasurementMode;
        private LocationsDirection locationsDirection;

        /// <summary>
        /// Left out of serialization and reachable only within the assembly or from derived types;
        /// Restore does not copy it.
        /// </summary>
        [NonSerialized]
        private Measure measure;

        protected internal Measure Measure
        {
            get { return measure; }
            set { measure = value; }
        }

        public string Color
        {
            get
            {
                return color;
            }
            set
            {
                // Same rule as the other string setters here: null or empty is stored as
                // String.Empty.
                if (String.IsNullOrEmpty(value))
                {
                    color = String.Empty;
                    return;
                }

                color = value;
            }
        }

        public FiberCode Code
        {
            get { return code; }
            set { code = value; }
        }

        [DataMember(IsRequired = false)]
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    id = String.Empty;
                    return;
                }

                id = value;
            }
        }

        /// <summary>
        /// Where the DataMember attribute is applied, this value goes under the name Location
        /// rather than LocationA.
        /// </summary>
        [DataMember(Name = "Location", IsRequired = false)]
        public string LocationA
        {
            get
            {
                return locationA;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    locationA = String.Empty;
                    return;
                }

                locationA = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string LocationB
        {
            get
            {
                return locationB;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    locationB = String.Empty;
                    return;
                }

                locationB = value;
            }
        }

        public string Ribbon
        {
            get
            {
                return ribbon;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    ribbon = String.Empty;
                    return;
                }

                ribbon = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    type = String.Empty;
                    return;
                }

                type = value;
            }
        }

        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    comment = String.Empty;
                    return;
                }

                comment = value;
            }
        }

        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        public LengthMeasurementMode LengthMode
        {
            get { return (LengthMeasurementMode)lengthMeasurementMode; }
            set { lengthMeasurementMode = (int)value; }
        }

        [DataMember(IsRequired = false)]
        public LocationsDirection LocationsDirection
        {
            get { return locationsDirection; }
            set { locationsDirection = value; }
        }

        /// <summary>
        /// The returned object is marshalled to COM as an IDispatch interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual object Clone()
        {
            // The copy refers to the same Measure object as the source, since
            // CloneReferenceMembers copies nothing.
            var clone = (FiberInformation)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
        }

        /// <summary>
        /// Copies every public property from another instance; a null argument leaves this one
        /// unchanged, and Measure keeps its current value.
        /// </summary>
        public void Restore(FiberInformation fiberInformation)
        {
            if (fiberInformation == null)
                return;
            Color = fiberInformation.Color;
            Code = fiberInformation.Code;
            Id = fiberInformation.Id;
            LocationA = fiberInformation.LocationA;
            LocationB = fiberInformation.LocationB;
            Ribbon = fiberInformation.Ribbon;
            Type = fiberInformation.Type;
            Comment = fiberInformation.Comment;
            // Copied as is, so a NaN length in the source makes this length NaN too.
            Length = fiberInformation.Length;
            LengthMode = fiberInformation.LengthMode;
            LocationsDirection = fiberInformation.LocationsDirection;
        }
    }
}
