using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The status part of every EC server reply: Code "0" is success, any other code a failure described by Text.
    /// </summary>
    public class ResponseInfo
    {
        public string Code { get; set; }
        public string Text { get; set; }
    }
}
