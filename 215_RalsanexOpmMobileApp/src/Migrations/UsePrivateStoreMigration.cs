/*
 * Moves the app's data files from the documents folder into the directory reported by the
 * IStoreFileProvider resolved from the DryIoc container passed in. A file is moved only if it
 * exists at the old path, so running the migration again after a completed move does nothing for
 * that file.
 */
using DryIoc;
using Ralsanex.Common.Persistence;
using System;
using System.IO;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Migrations
{
    public static class UsePrivateStoreMigration
    {
        public static void Migrate(IContainer container)
        {
            var storeFileProvider = container.Resolve<IStoreFileProvider>();
            var newStoreDirectory = storeFileProvider.GetStoreDirectoryPath();

            var documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            MoveFileIfExists(documentsPath, "journal");
            MoveFileIfExists(documentsPath, "mpc.dat");
            MoveFileIfExists(documentsPath, "opm.dat");
            MoveFileIfExists(documentsPath, "ppm.dat");

            // A local function can be called above its declaration, and this one captures
            // newStoreDirectory. File.Move throws if a file of the same name already exists at the
            // destination.
            void MoveFileIfExists(string originalDirectory, string filename)
            {
                string originalPath = Path.Combine(originalDirectory, filename);
                if (File.Exists(originalPath))
                {
                    var dest = Path.Combine(newStoreDirectory, filename);
                    File.Move(originalPath, dest);
                }
            }

            // The iOS database sits in Library/Databases next to Documents, so it needs its
            // own path.
            if (Device.RuntimePlatform == Device.iOS)
            {
                MoveFileIfExists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "..", "Library", "Databases"), "ppm.db3");
            }
        }
    }
}
