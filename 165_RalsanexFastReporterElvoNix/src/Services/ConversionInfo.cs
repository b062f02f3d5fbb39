using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The server's conversion state of one uploaded file (status Code "2" while it is still being converted).
    /// </summary>
    public class ConversionInfo
    {
        public string fileName { get; set; }
        public ResponseInfo status { get; set; }
    }
}
