using System;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Attribute to set on assemblies declaring an identifier.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    public sealed class IdentifierTypeAttribute : System.Attribute
    {
        /// <summary>
        /// The type named here limits plug-in scanning to the declared identifier types; several
        /// attributes may be placed on one assembly.
        /// </summary>
        private Type value;

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentifierTypeAttribute"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public IdentifierTypeAttribute(Type value)
        {
            this.value = value;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>The value.</value>
        public Type Value
        {
            get { return this.value; }
        }
    }
}
