/*
 * Static lookups for the directories the program works from. ExecutableDirectory asserts read
 * access to all local files and returns the folder of Application.ExecutablePath. It falls back to
 * the working directory on ArgumentException or SecurityException, and any other exception
 * propagates. DocumentDirectory is always the current working directory, and DocumentDirectoryUri
 * turns that into a file URI.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

namespace SharpVectors
{
    public class ApplicationContext
    {

        #region Public Static Methods and Properties

        /// <summary>
        /// Returns the directory of the currently executing application's executable file. 
        /// If an exception occurs, the current Directory will be returned instead.
        /// </summary>
        /// <returns>The directory of the currently executing application's executable file.</returns>
        public static DirectoryInfo ExecutableDirectory
        {
            get 
            { 
                try 
                {
                    FileIOPermission fIop = new FileIOPermission(PermissionState.None);
                    fIop.AllLocalFiles = FileIOPermissionAccess.Read;
                    fIop.Assert();
                    return new FileInfo(Application.ExecutablePath).Directory;
                }
                catch (ArgumentException e)
                {
                    return new DirectoryInfo(Directory.GetCurrentDirectory());
                }
                catch (SecurityException e)
                {
                    return new DirectoryInfo(Directory.GetCurrentDirectory());
                }
            }
        }

        public static DirectoryInfo DocumentDirectory
        {
            get
            {
                return new DirectoryInfo(Directory.GetCurrentDirectory());
            }
        }

        public static Uri DocumentDirectoryUri
        {
            get
            {
                String path              = DocumentDirectory.FullName + "/";
                path                     = "file://" + path.Replace("\\", "/");
                return new Uri(path);
            }
        }
        #endregion
    }
}
