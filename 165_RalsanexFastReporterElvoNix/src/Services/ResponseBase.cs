using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The login reply: its status and, on success, the session token and the user's details.
    /// </summary>
    public class ResponseBase
    {
        public ResponseInfo Status { get; set; }
        public LoginData Data { get; set; }
    }
}
