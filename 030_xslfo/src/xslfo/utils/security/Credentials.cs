/*
 * Groups a user name, password and domain as public string fields, unchecked.
 */
namespace xslfo.utils.security {
    public class Credentials {
        public string userName;
        public string password;
        public string domain;
        public Credentials() {
        }
    }
}
