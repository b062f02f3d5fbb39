 using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Updated Field Event Args
    /// </summary>
    public class UpdatedFieldsEventArgs
    {
        /// <summary>
        /// Updated Fields Event Args
        /// </summary>
        public UpdatedFieldsEventArgs(List<Field> fields)
        { 
            // The list is kept by reference, so later changes by the caller show through Fields.
            Fields = fields;
        }
        /// <summary>
        /// Fields
        /// </summary>
        public List<Field> Fields { get;}
        /// <summary>
        /// IsCancelled
        /// </summary>
        public bool IsCancelled { get; set; }
    }
}
