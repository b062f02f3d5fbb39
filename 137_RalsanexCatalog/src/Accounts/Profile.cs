using System;

namespace Ralsanex.Catalog.Accounts
{
    /// <summary>
    /// The account a user signed in with: who it is and the session token the JobManager requests
    /// send as their cookie. A job keeps it as its owner (it is written into job.xml).
    /// </summary>
    [Serializable]
    public class Profile
    {
        public string UserName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Company { get; set; }

        public string Token { get; set; }
    }
}
