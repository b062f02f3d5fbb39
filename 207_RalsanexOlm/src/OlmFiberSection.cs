/*
 * Stores one fiber section as a length tagged with Unit.m and a text comment, and can be
 * serialized both through ISerializationInfo and as a data contract. Deserialization reads each
 * value separately, so one missing entry does not lose the other. The Comment property maps null
 * to an empty string when read and when written.
 */
namespace Ralsanex.Olm
{
    using System.Runtime.Serialization;

	using Ralsanex.Kernos;

	[System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OlmFiberSection")]
    public class OlmFiberSection : System.ICloneable, ISerializableInfo
	{
        private double length;
        private string comment = string.Empty;
        
        public OlmFiberSection()
        {
        }
        
		[System.CLSCompliant(false)]
		protected OlmFiberSection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// A failed read is swallowed, leaving length at 0 and comment at the empty string set
			// by its initializer. Using two try blocks keeps one failure from skipping the other
			// read.
			try
			{
                this.length = info.GetDouble("length");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }

            try
            {
                this.comment = info.GetString("comment");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
			}
        }

		[System.CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			info.AddValue("length", this.length);
			info.AddValue("comment", this.comment);
		}
        
        public virtual object Clone()
        {
            OlmFiberSection clone = ((OlmFiberSection)(this.MemberwiseClone()));
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Empty because the fields are a double and an immutable string, which the clone can share
        /// without affecting the original.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        
        [Unit(Unit.m)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public double Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string Comment
        {
            // The coalescing here covers a null that GetString may have stored during
            // deserialization, since that path bypasses the setter.
            get { return this.comment ?? string.Empty; }
            set { this.comment = string.IsNullOrEmpty(value) ? string.Empty : value; }
        }
    }
}
