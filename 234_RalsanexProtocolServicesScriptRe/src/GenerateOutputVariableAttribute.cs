namespace Ralsanex.Protocol.Services.Script.Recorder {

    using System;

    /// <summary>
    /// <para>Can be used to indicate whether the proxy should generate an output script variable
    /// for the method's return value when recording.
    /// </para>
    /// </summary>
    [AttributeUsage(AttributeTargets.Method|AttributeTargets.Property)]
    public sealed class GenerateOutputVariableAttribute : Attribute {
        
        /// <summary>
        /// Only reachable through the constructor, which always overwrites this initial value.
        /// </summary>
        private bool generateOutputVariable = DefaultAttribute;
        
        /// <summary>
        /// Declared after the instance field but, being static, it is set before any instance
        /// exists.
        /// </summary>
        private static bool DefaultAttribute = false;

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="GenerateOutputVariableAttribute"/> class
        /// with value indicating whether the proxy should generate output script variable.
        /// </para>
        /// </summary>
        /// <param name="generateOutputVariable">A true value indicates that output variable should be generated.
        /// A false value indicates that output variable should not be generated.        </param>
        /// <seealso cref="RecordableAttribute"/>
        public GenerateOutputVariableAttribute(bool generateOutputVariable) {
            // The proxy only adds a method to its output-variable list when this is true.
            this.generateOutputVariable = generateOutputVariable;
        }

        
        /// <summary>
        /// A value indicating whether the proxy should generate output script variable.
        /// </summary>
        public bool GenerateOutputVariable {
            get {
                return this.generateOutputVariable;
            }
        }
    }
}
