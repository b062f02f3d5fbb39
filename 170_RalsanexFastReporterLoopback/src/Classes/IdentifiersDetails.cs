namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    /// Caption and value of each of the 5 measurement identifiers.
    /// </summary>
    public class IdentifiersDetails
    {
        /// <summary>
        /// Caption of Identifier 1
        /// </summary>
        public string Identifier1Caption { get; set; }

        /// <summary>
        /// Value of Identifier 1
        /// </summary>
        public string Identifier1Value { get; set; }

        /// <summary>
        /// Caption of Identifier 2
        /// </summary>
        public string Identifier2Caption { get; set; }

        /// <summary>
        /// Value of Identifier 2
        /// </summary>
        public string Identifier2Value { get; set; }

        /// <summary>
        /// Caption of Identifier 3
        /// </summary>
        public string Identifier3Caption { get; set; }

        /// <summary>
        /// Value of Identifier 3
        /// </summary>
        public string Identifier3Value { get; set; }

        /// <summary>
        /// Caption of Identifier 4
        /// </summary>
        public string Identifier4Caption { get; set; }

        /// <summary>
        /// Value of Identifier 4
        /// </summary>
        public string Identifier4Value { get; set; }

        /// <summary>
        /// Caption of Identifier 5
        /// </summary>
        public string Identifier5Caption { get; set; }

        /// <summary>
        /// Value of Identifier 5
        /// </summary>
        public string Identifier5Value { get; set; }
    }
}
