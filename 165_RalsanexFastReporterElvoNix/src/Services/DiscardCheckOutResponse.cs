using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The discard-checkout reply: its status and the answer for each file.
    /// </summary>
    public class DiscardCheckOutResponse
    {
        public ResponseInfo Status { get; set; }
        public List<ResponseInfo> data { get; set; }
    }
}
