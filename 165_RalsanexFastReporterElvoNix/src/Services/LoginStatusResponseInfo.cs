using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The reply of the login-status request.
    /// </summary>
    public class LoginStatusResponseInfo
    {
        public ResponseInfo Status { get; set; }
        public LoginStatus data { get; set; }
    }

    /// <summary>
    /// The session state the server reports (for example "Logged In").
    /// </summary>
    public class LoginStatus
    {
        public string status { get; set; }
    }
}
