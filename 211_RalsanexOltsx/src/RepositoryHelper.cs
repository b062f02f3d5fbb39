/*
 * Grants directory rights on a best-effort basis before repository files are written.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Ralsanex.Oltsx
{
    public static class RepositoryHelper
    {
        /// <summary>
        /// Reads the directory's ACL, adds an allow rule that gives the built-in Users group full
        /// control, and writes the ACL back. Any exception, such as a missing directory or
        /// insufficient rights, is swallowed and the ACL stays as it was.
        /// </summary>
        public static void TryAllowFullControlOnDirectory(string directory)
        {
            try
            {
                var directorySecurity = new DirectorySecurity(directory, AccessControlSections.All);
                var accessRule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
                directorySecurity.AddAccessRule(accessRule);
                Directory.SetAccessControl(directory, directorySecurity);
            }
            catch
            {
            }
        }
    }
}
