using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The check-out or download reply.
    /// </summary>
    public class CheckOutResponse
    {
        public ResponseInfo Status { get; set; }
        public CheckOutResponseInfo Data { get; set; }
    }
}
