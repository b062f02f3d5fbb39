/*
 * A reference taken with a mirror. It adds an ORL meter flag, stored as a named value beside the
 * base class's "fs" blob.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class ReferenceUsingMirror: Reference
    {
        #region Fields
        private bool orlMeter = false;
        #endregion

        #region ISerializableInfo methods

        public ReferenceUsingMirror()
        {
        }

        /// <summary>
        /// The base constructor restores the shared fields first. A SerializationException while
        /// reading "orlMeter" leaves the flag false.
        /// </summary>
        [CLSCompliant(false)]
        protected ReferenceUsingMirror(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            try
            {
                orlMeter = info.GetBoolean("orlMeter");
            }
            catch (System.Runtime.Serialization.SerializationException) { }
        }

		/// <summary>
		/// Writes the base data first, then the flag under "orlMeter", the name the constructor
		/// reads.
		/// </summary>
		[CLSCompliant(false)]
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            base.GetObjectData(info, context);

            info.AddValue("orlMeter", orlMeter);
        }
        #endregion

        #region Cloning
        /// <summary>
        /// This class has no reference-typed fields of its own, so only the base copying of the
        /// result collections applies.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
        }
        #endregion

        #region user interface

        // Returns a string that represents the current object.
        public override string ToString()
        {
            return String.Format("Reference with mirror");
        }

        #endregion

        #region Properties
        /// <summary>
        /// Carried across clones by MemberwiseClone because it is a value field.
        /// </summary>
        public bool OrlMeter 
        {
	        get { return orlMeter; }
	        set { orlMeter = value; }
        }

        #endregion
    }
}
