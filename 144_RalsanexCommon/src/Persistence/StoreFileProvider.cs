/*
 * Builds the path of a "Databases" folder inside the app data directory and makes sure it exists
 * before returning it.
 */
using System.IO;
using Xamarin.Essentials;

namespace Ralsanex.Common.Persistence
{
    public class StoreFileProvider : IStoreFileProvider
    {
        public string GetStoreDirectoryPath()
        {
            var storeDir = Path.Combine(FileSystem.AppDataDirectory, "Databases");

            if (!Directory.Exists(storeDir))
            {
                Directory.CreateDirectory(storeDir);
            }

            return storeDir;
        }
    }
}
