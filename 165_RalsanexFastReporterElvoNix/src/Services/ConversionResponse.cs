using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The reply of the conversion-status request.
    /// </summary>
    public class ConversionResponse
    {
        public ResponseInfo Status { get; set; }
        public List<ConversionInfo> data { get; set; }
    }
}
