namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// This class represents all the data required to 
    /// validate the custom identifiers.
    /// </summary>
    public class CustomIdentifiersComplianceInfo
    {
        /// <summary>
        /// Specifies if this identifier needs to be validated.
        /// </summary>
        public bool ToValidate { get; set; }

        /// <summary>
        /// The user specified identifier name.
        /// </summary>
        public string IdentifierName { get; set; }

        /// <summary>
        /// The user specified identifier value.
        /// </summary>
        public string IdentifierValue { get; set; }

        /// <summary>
        /// Specifies if the identifier should auto increment.
        /// </summary>
        public bool AutoIncrement { get; set; }

        /// <summary>
        /// The value to start auto increment from.
        /// </summary>
        public string Start { get; set; }

        /// <summary>
        /// The value at which auto increment should stop.
        /// </summary>
        public string Stop { get; set; }

        /// <summary>
        /// The value by which auto increment should increment.
        /// </summary>
        public int Step { get; set; }
    }
}
