/*
 * Stores two ModuleApplicationCollection values in the per-user, per-assembly isolated storage,
 * each in its own binary-serialized file. Each getter opens its file, deserializes it and returns
 * null on any failure. Each setter overwrites its file with the serialized value. Nothing is
 * cached, so every get reads the file again and returns a new object.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ralsanex.Kernos.Platform.ApplicationLauncher {
    public class FTB1Configuration {

        private const string ToolBoxStartupAppsStorageFileName = "ToolBoxStartupAppsStorage.bin";
        private const string ToolBoxStartupModuleAppsStorageFileName = "ToolBoxStartupModuleAppsStorage.bin";

        public ModuleApplicationCollection StartupApplicationCollection {
            get {
                // Any exception is swallowed and yields null, for example when the file does not
                // exist before the first set or its content no longer deserializes.
                try {
                    using( IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly() ) {
                        using( Stream strm = new IsolatedStorageFileStream( ToolBoxStartupAppsStorageFileName, FileMode.Open, FileAccess.Read, store ) ) {
                            BinaryFormatter formatter = new BinaryFormatter();
                            return ( ModuleApplicationCollection )formatter.Deserialize( strm );
                        }
                    }
                }
                catch {}

                return null;
            }
            set {
                // No try here, so storage or serialization errors reach the caller.
                using( IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly() ) {
                    // FileMode.Create truncates an existing file, so the stored collection is
                    // replaced rather than merged.
                    using( Stream strm = new IsolatedStorageFileStream( ToolBoxStartupAppsStorageFileName, FileMode.Create, FileAccess.Write, store ) ) {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize( strm, value );
                    }
                }
            }
        }

        public ModuleApplicationCollection StartupModuleApplicationCollection {
            get {
                try {
                    using( IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly() ) {
                        // Same read path as the property above but with its own file, so the two
                        // collections are stored and fail independently.
                        using( Stream strm = new IsolatedStorageFileStream( ToolBoxStartupModuleAppsStorageFileName, FileMode.Open, FileAccess.Read, store ) ) {
                            BinaryFormatter formatter = new BinaryFormatter();
                            return ( ModuleApplicationCollection )formatter.Deserialize( strm );
                        }
                    }
                }
                catch {}

                return null;
            }
            set {
                using( IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly() ) {
                    using( Stream strm = new IsolatedStorageFileStream( ToolBoxStartupModuleAppsStorageFileName, FileMode.Create, FileAccess.Write, store ) ) {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize( strm, value );
                    }
                }
            }
        }
    }

}
