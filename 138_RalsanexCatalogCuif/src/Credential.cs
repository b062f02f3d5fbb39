/*
 * Holds a username and password as public string fields, both initialized to empty strings rather
 * than null.
 */
namespace Ralsanex.Catalog.Cuif
{
    public class Credential
    {
        public string username = "";
        public string password = "";
    }
}
