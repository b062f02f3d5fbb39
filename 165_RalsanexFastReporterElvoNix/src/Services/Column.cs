using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer.Models
{
    /// <summary>
    /// One column of the server's test-report configuration.
    /// </summary>
    public class Column
    {
        public string title { get; set; }
        public string dataindex { get; set; }
        public bool sortable { get; set; }
    }
}
