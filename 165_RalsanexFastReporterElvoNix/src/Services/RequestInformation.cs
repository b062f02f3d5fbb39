using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// One condition of the file-list filter, serialised to JSON in the request.
    /// </summary>
    public class RequestInformation
    {
        public string criteria { get; set; }
        public string operation { get; set; }
        public object fromValue { get; set; }
        public string toValue { get; set; }
        public string groupCondition { get; set; }
    }
}
