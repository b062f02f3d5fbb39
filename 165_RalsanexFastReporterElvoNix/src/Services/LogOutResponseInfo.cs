using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The reply of the logout request.
    /// </summary>
    public class LogOutResponseInfo
    {
        public ResponseInfo Status { get; set; }
    }
}
