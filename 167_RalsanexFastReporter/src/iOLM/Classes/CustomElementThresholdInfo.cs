using Ralsanex.Olm;

namespace Ralsanex.FastReporter.iOLM.Classes
{
    /// <summary>
    /// Per-element fail limit entry. ThresholdType is free text and is not checked here.
    /// </summary>
    public class CustomElementThresholdInfo
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }
        
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public LinkElementType Type { get; set; }

        /// <summary>
        /// Gets or sets the type of the threshold.
        /// </summary>
        /// <value>
        /// The type of the threshold.
        /// </value>
        public string ThresholdType { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public double FailValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is apply.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is apply; otherwise, <c>false</c>.
        /// </value>
        public bool IsApply { get; set; }
    }
}
