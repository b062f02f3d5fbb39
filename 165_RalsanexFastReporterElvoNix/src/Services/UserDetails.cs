using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The signed-in user's name, as the login reply gives it.
    /// </summary>
    public class UserDetails
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
