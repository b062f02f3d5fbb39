using System;

namespace Ralsanex.Catalog.Olm.Models
{
    /// <summary>
    /// ErrorMessage is not cleared when IsSuccess is set; both are independent properties.
    /// </summary>
    public class SaveResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is a success.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is success; otherwise, <c>false</c>.
        /// </value>
        public bool IsSuccess { get; set; }
        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        public String ErrorMessage { get; set; }
    }
}
