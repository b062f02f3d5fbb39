using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The data of a login reply: the session token and the signed-in user.
    /// </summary>
    public class LoginData
    {
        public string authToken { get; set; }
        public UserDetails UserDetails { get; set; }
    }
}
