/*
 * Persists a collection of module manifests to a binary file in the machine-wide isolated storage
 * for the assembly. One in-memory copy is kept in a static field shared by every instance. Loading
 * deserializes the file into that field, while saving merges incoming manifests into it and then
 * rewrites the whole file. Lookups load the file lazily on first use. All access goes through one
 * static lock; since C# locks are reentrant, the save and find paths can call the load method
 * while already holding it. Deriving from MarshalByRefObject lets other application domains call
 * an instance by reference.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using System.Xml.XPath;

namespace Ralsanex.Kernos.Platform.Detection
{
    public class ModulesConfigurationStorage : MarshalByRefObject
    {
        #region Fields

        /// <summary>
        /// Guards the static collection across all instances and threads.
        /// </summary>
        private static readonly object syncRoot = new Object();
        /// <summary>
        /// Null until a load succeeds or the setter assigns it; a failed load resets it to null.
        /// </summary>
        private static ModuleManifestCollection modulesConfiguration;

        private const string ModulesConfigurationStorageFileName =
            "ModulesConfigurationStorage.bin";
        #endregion

        #region Ctor
        public ModulesConfigurationStorage()
        {
        }

        /// <summary>
        /// Opens the existing file read-only, so a missing file lands in the catch just like a
        /// deserialization error does. There the error is traced, the cache is cleared and null is
        /// returned.
        /// </summary>
        public ModuleManifestCollection LoadModulesConfiguration()
        {
            lock (syncRoot)
            {
                try
                {
                    using (IsolatedStorageFile isolatedStorageFile =
                        GetStore())
                    {
                        using (Stream stream =
                            new IsolatedStorageFileStream(
                                ModulesConfigurationStorageFileName,
                                    FileMode.Open, FileAccess.Read,
                                        isolatedStorageFile))
                        {
                            BinaryFormatter binaryFormatter =
                                new BinaryFormatter();

                            modulesConfiguration =
                                (ModuleManifestCollection)
                                    binaryFormatter.Deserialize(stream);
                        }
                    }
                }
                catch (Exception ex)
                {
                    modulesConfiguration = null;
                    Trace.WriteLine(ex.ToString());
                }

                return modulesConfiguration;
            }
        }

        public void SaveModulesConfiguration(
            ModuleManifestCollection moduleManifestCollection)
        {
            lock (syncRoot)
            {
                // Merging needs a base collection, so the stored file is read first, with an empty
                // collection used when nothing could be loaded. This keeps entries already on disk
                // when new ones are saved.
                if (modulesConfiguration == null)
                {
                    modulesConfiguration = LoadModulesConfiguration();

                    if (modulesConfiguration == null)
                    {
                        modulesConfiguration =
                            new ModuleManifestCollection();
                    }
                }

                // Each incoming manifest either replaces a cached one with the same address and
                // model name or is appended.
                foreach (ModuleManifest moduleConfiguration
                    in moduleManifestCollection)
                {
                    ReplaceOrAddModuleConfiguration(moduleConfiguration);
                }

                using (IsolatedStorageFile isolatedStorageFile =
                    GetStore())
                {
                    // FileMode.Create truncates any existing file, so the whole merged collection
                    // is written each time.
                    using (Stream stream =
                        new IsolatedStorageFileStream(
                            ModulesConfigurationStorageFileName,
                                FileMode.Create, FileAccess.Write,
                                    isolatedStorageFile))
                    {
                        BinaryFormatter binaryFormatter =
                            new BinaryFormatter();

                        binaryFormatter.Serialize(stream,
                            modulesConfiguration);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cached collection as it stands, without loading or merging first, so whatever
        /// the property setter last assigned is what gets stored.
        /// </summary>
        public void SaveModulesConfiguration()
        {
            lock (syncRoot)
            { 
                using (IsolatedStorageFile isolatedStorageFile =
                    GetStore())
                {
                    using (Stream stream =
                        new IsolatedStorageFileStream(
                            ModulesConfigurationStorageFileName,
                                FileMode.Create, FileAccess.Write,
                                    isolatedStorageFile))
                    {
                        BinaryFormatter binaryFormatter =
                            new BinaryFormatter();

                        binaryFormatter.Serialize(stream,
                            modulesConfiguration);
                    }
                }
            }
        }

        public ModuleManifestCollection ModulesConfiguration
        {
            get
            {
                lock( syncRoot )
                {
                    return modulesConfiguration;
                }
            }

            set
            {
                lock( syncRoot )
                {
                    modulesConfiguration = value;
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Matches on equal address and equal model name. A manifest with a null address never
        /// matches, so the method returns null for it.
        /// </summary>
        public ModuleManifest FindModuleConfiguration(
            ModuleManifest moduleManifest)
        {
            lock (syncRoot)
            {
                if (modulesConfiguration == null)
                {
                    modulesConfiguration = LoadModulesConfiguration();
                }

                if (modulesConfiguration != null)
                {
                    foreach (ModuleManifest moduleConfiguration in
                        modulesConfiguration)
                    {
                        if (moduleManifest.Address != null &&
                            Object.Equals(moduleConfiguration.Address,
                                moduleManifest.Address) && 
                                moduleConfiguration.ModelName ==
                                    moduleManifest.ModelName)
                        {
                            return moduleConfiguration;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Removes at most one matching entry and breaks out of the loop right after the removal,
        /// so enumeration does not continue over a modified collection. The new manifest is then
        /// added at the end, and a manifest with a null address is always appended. Callers must
        /// make sure the cache is non-null first, as SaveModulesConfiguration does.
        /// </summary>
        public void ReplaceOrAddModuleConfiguration(
            ModuleManifest moduleManifest)
        {
            lock (syncRoot)
            {
                foreach (ModuleManifest moduleConfiguration in
                    modulesConfiguration)
                {
                    if (moduleManifest.Address != null &&
                        Object.Equals(moduleConfiguration.Address,
                            moduleManifest.Address) && 
                            moduleConfiguration.ModelName ==
                                moduleManifest.ModelName)
                    {
                        modulesConfiguration.Remove(moduleConfiguration);
                        break;
                    }
                }

                modulesConfiguration.Add(moduleManifest);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Machine-scoped store, so every user on the machine reads and writes the same file for
        /// this assembly.
        /// </summary>
        private IsolatedStorageFile GetStore()
        {
            return IsolatedStorageFile.GetMachineStoreForAssembly();
        }

        #endregion
    }
}
