/*
 * Keeps one shared set of connection settings, credentials and login state, and raises events when
 * a user logs in or out. Callers get the object through GetInstance. Internal code calls
 * OnEcLoggedIn and OnEcLoggedOut, which update IsLoggedIn before notifying subscribers.
 */
using System;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    public class ECInformation
    {
        #region Singleton

        private static ECInformation instance = null;

        private ECInformation()
        {

        }

        /// <summary>
        /// Builds the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static ECInformation GetInstance()
        {
            if (instance == null)
            {
                instance = new ECInformation();
            }

            return instance;
        }
        #endregion

        public string AuthenticationToken { get; set; }

        public event ECEventHandler EcLoggedIn;

        /// <summary>
        /// IsLoggedIn is set to true only when EcLoggedIn has at least one subscriber. With none,
        /// the flag stays unchanged.
        /// </summary>
        internal virtual void OnEcLoggedIn(string userName)
        {
            if (this.EcLoggedIn != null)
            {
                this.IsLoggedIn = true;
                EcLoggedIn(this, new EcLoggedInEventArgs(userName));
            }
        }

        public event EventHandler EcLoggedOut;

        /// <summary>
        /// As with login, IsLoggedIn is cleared only when EcLoggedOut has a subscriber.
        /// </summary>
        internal virtual void OnEcLoggedOut(EventArgs e)
        {
            if (this.EcLoggedOut != null)
            {
                this.IsLoggedIn = false;
                EcLoggedOut(this, e);
            }
        }

        public bool IsLoggedIn { get; set; }

        public string WebUrl { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string LoginName { get; set; }
        public bool LoginAutomatically { get; set; }
        public bool RememberCredentials { get; set; }

        public delegate void ECEventHandler(object sender, EcLoggedInEventArgs args);

        /// <summary>
        /// Carries the user name passed to OnEcLoggedIn to the EcLoggedIn handlers.
        /// </summary>
        public class EcLoggedInEventArgs : EventArgs
        {
            public EcLoggedInEventArgs(string username)
            {
                this.UserName = username;
            }

            public string UserName { get; }
        }
    }
}
