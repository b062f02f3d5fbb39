using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer.Models
{
    /// <summary>
    /// The reply of the test-report configuration request.
    /// </summary>
    public class ConfigurationResponse
    {
        public List<Column> column { get; set; }
    }
}
