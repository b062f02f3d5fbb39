namespace Ralsanex.Protocol.Services.Script.Recorder {
    using System;

    /// <summary>
    /// <para>Can be used to indicate whether the method should be recorded as a script element or not
    /// while using the proxy for recording.
    /// </para>
    /// </summary>
    [AttributeUsage(AttributeTargets.Class|AttributeTargets.Method|AttributeTargets.Property)]
    public sealed class RecordableAttribute : Attribute {
        /// <summary>
        /// Immutable after construction, which lets Yes, No and Default be shared instances.
        /// </summary>
        private bool recordable;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RecordableAttribute"/> class
        /// with Recordable set to RecordableAttribute.Yes.
        /// </summary>
        public static readonly RecordableAttribute Yes = new RecordableAttribute(true);

        /// <summary>
        /// Initializes a new instance of the <see cref="RecordableAttribute"/> class
        /// with Recordable set to RecordableAttribute.No.
        /// </summary>
        public static readonly RecordableAttribute No = new RecordableAttribute(false);

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="RecordableAttribute"/> class
        /// with value indicating whether the method is recordable or not.
        /// This field defaults to RecordableAttribute.Yes.
        /// </para>
        /// </summary>
        public static readonly RecordableAttribute Default = Yes;

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="RecordableAttribute"/> class
        /// with value indicating whether the method is recordable or not.
        /// </para>
        /// </summary>
        /// <param name="recordable">A true value indicates that the method is recordable.
        /// A false value indicates that the method is not recordable during recording.
        /// </param>
        /// <seealso cref="GenerateOutputVariableAttribute"/>
        public RecordableAttribute (bool recordable) {
            this.recordable = recordable;
        }

        /// <summary>
        /// A value indicating whether the method is recordable or not.
        /// </summary>
        public bool Recordable {
            get {
                return this.recordable;
            }
        }

        /// <summary>
        /// Compares the values of object.
        /// </summary>
        public override bool Equals(Object obj) {
            // test first for pointer compare, then for
            // type, then for value 
            if (obj == this) {
                // Same instance short-circuits; other objects compare by the Recordable value
                // only.
                return true;
            } 
            RecordableAttribute recordableAttribute = obj as RecordableAttribute;
            // A null or non-RecordableAttribute argument yields false rather than throwing.
            return (recordableAttribute != null) && (recordableAttribute.Recordable == this.recordable);
        }

        /// <summary>
        /// Returns the HashCode for the current object.
        /// </summary>
        public override int GetHashCode() {
            // Consistent with Equals: two instances with the same flag hash alike.
            return this.recordable.GetHashCode();
        }

        /// <summary>
        /// Compares if the object is default to value.
        /// </summary>
        public override bool IsDefaultAttribute() {
            // Default is Yes, so only instances marked recordable count as default.
            return (this.Equals(Default));
        }

    }
}
