/*
 * Saves, loads and sets aside serialized configuration files, and maps assembly versions while
 * doing so. Save writes to a temporary file in the target folder, then swaps it into place. Load
 * sends any failure to the ErrorOnLoadConfiguration event, renames the bad file through Delete,
 * and rethrows. Each save or load creates a SerializeLightFile whose Binder reads the static list
 * filled by AddAssemblyToFix. That list rewrites assembly names between old and new versions in
 * both directions, so entries must be added before the calls they should affect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Serialization;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Configuration helper logic
    /// </summary>
    public static class ConfigurationUtil
    {
        /// <summary>
        /// Error loading serialized file event
        /// </summary>
        public static EventHandler ErrorOnLoadConfiguration;


        #region Serialization

        private static readonly SerializeLight serializeLight = new SerializeLight();
        
        /// <summary>
        /// Save configuration in application data
        /// </summary>
        public static void Save(string path, object configuration)
        {
            // Check the arguments
            if (string.IsNullOrEmpty(path) || configuration == null)
            {
                throw new ArgumentNullException();
            }

            // Initialize temporary path
            string folderPath = System.IO.Path.GetDirectoryName(path);
            // The temporary file gets a GUID name in the same folder as the target. The existing
            // file is left untouched until serialization has fully succeeded.
            string tmpPath = System.IO.Path.Combine(folderPath, Guid.NewGuid().ToString());

            try
            {
                // Write to a temporary file
                if (!Directory.Exists(folderPath))
                {
                    // The folder must exist before the temporary file can be written into it.
                    Directory.CreateDirectory(folderPath);
                }
                
                SerializeLightFile file = CreateSerializeLightFile();
                // Order matters here: the old file is deleted only after the new content is fully
                // written, and the move then puts the new file in its place.
                file.Save(tmpPath, configuration, true);

                // Delete any existing configuration file
                File.Delete(path);

                // Move the new configuration file into place
                File.Move(tmpPath, path);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Make sure files are deleted
                if (File.Exists(tmpPath))
                {
                    // The temporary file still exists only if a step failed before the move.
                    // Deleting it here keeps stray GUID-named files out of the folder.
                    File.Delete(tmpPath);
                }
            }
        }

        /// <summary>
        /// Delete configuration file
        /// </summary>
        /// <param name="path">config file path</param>
        public static void Delete(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException();
            }

            try
            {
                // Rename current file in order to delete it. 
                FileInfo info = new FileInfo(path);
                // The file is renamed, not deleted: it stays in the same folder, with the current
                // local time in yyyy-MM-dd - HH-mm-ss - form put in front of its name. If no file
                // exists at the path, File.Move throws.
                File.Move(path, info.DirectoryName + "\\" + DateTime.Now.ToString("yyyy-MM-dd - HH-mm-ss - ") + info.Name);
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Load configuration from application data
        /// </summary>
        public static object Load(string path)
        {
            // Uses the overload with the error event turned on.
            return Load(path, true);
        }
        
        /// <summary>
        /// Load configuration from application data
        /// </summary>
        public static object Load(string path, bool launchErrorEventIfErrorOnLoad)
        {
            // Load from the file system
            object configuration = null;
            try
            {
                // A missing file is not an error; the method then returns null.
                if (File.Exists(path))
                {
                    SerializeLightFile file = CreateSerializeLightFile();
                    configuration = file.Load(path);
                }
            }
            catch
            {
                if (launchErrorEventIfErrorOnLoad)
                {
                    // The event is raised with a null sender and null arguments.
                    OnErrorOnLoadConfiguration(null);
                }
                // Any failure while setting the file aside is swallowed, so the rethrow below
                // passes on the original load exception.
                try
                {
                    // Set the faulty file aside
                    Delete(path);
                }
                catch
                {
                }
                configuration = null;
                throw;
            }

            return configuration;
        }

        /// <summary>
        /// Rewrites assembly names while serializing and deserializing. Names are written out with
        /// the old versions from the fix list, and old names are mapped to the current ones when
        /// reading back.
        /// </summary>
        internal class Binder: SerializeLightBinder
        {
            private bool fixBindVersion;
            
            /// <summary>
            /// Caches the rewritten mscorlib name after the first time it is built.
            /// </summary>
            private string MscorlibAssemblyName;

            /// <summary>
            /// Points to the same list that AddAssemblyToFix appends to, so entries added later are
            /// also seen.
            /// </summary>
            List<AssemblyToFix> assemblytoFix;

            public Binder(List<AssemblyToFix> assemblytoFix)
            {
                this.assemblytoFix = assemblytoFix;
                fixBindVersion = typeof(OpticalData).Assembly.FullName.IndexOf("Version=2.0.0.0", StringComparison.Ordinal) < 0;
            }


            private enum CompareType
            {
                /// <summary>
                /// Ignore version and public key token
                /// </summary>
                CompareShortName,

                /// <summary>
                /// Compare with old version
                /// </summary>
                CompareOldVersion,
                
                /// <summary>
                /// Compare with new version
                /// </summary>
                CompareNewVersion
            }

            private AssemblyToFix FindInAssemblyList(string assemblyFullNameToFind, CompareType compareType)
            {
                AssemblyToFix assemblyToFind = null;
                string shortAssemblyName;

                if (compareType == CompareType.CompareShortName)
                {
                    shortAssemblyName = assemblyFullNameToFind.Substring(0, assemblyFullNameToFind.IndexOf(",") + 1);
                }
                else
                {
                    shortAssemblyName = assemblyFullNameToFind.Substring(0, assemblyFullNameToFind.IndexOf("PublicKeyToken"));
                }

                foreach (AssemblyToFix assemblyToFix in assemblytoFix)
                {
                    string fullNameToCompare;
                    // Short-name and new-version searches both compare against the new names; only
                    // the old-version search uses the old ones.
                    if (compareType == CompareType.CompareNewVersion || compareType == CompareType.CompareShortName)
                    {
                        fullNameToCompare = assemblyToFix.NewAssemblyToFix;
                    }
                    else
                    {
                        fullNameToCompare = assemblyToFix.OldAssemblyToFix;
                    }

                    if (fullNameToCompare.StartsWith(shortAssemblyName, StringComparison.Ordinal))
                    {
                        assemblyToFind = assemblyToFix;
                        // The first entry that matches wins; later duplicates are never reached.
                        break;
                    }
                }

                return assemblyToFind;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                if (fixBindVersion)
                {
                    AssemblyToFix assemblyToFix = FindInAssemblyList(assemblyName, CompareType.CompareOldVersion);
                    if (assemblyToFix != null)
                    {
                        assemblyName = assemblyToFix.NewAssemblyToFix;
                    }
                }
                // With throwOnError set to false, a type that can't be resolved gives null instead
                // of an exception.
                return System.Type.GetType(typeName + ", " + assemblyName, false);
            }

            public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                typeName = serializedType.FullName;

                // The version is ignored when searching, so any version of a listed assembly is
                // written out under its old full name.
                AssemblyToFix assemblyToFix = FindInAssemblyList(serializedType.Assembly.FullName, CompareType.CompareShortName);
                if (assemblyToFix != null)
                {
                    assemblyName = assemblyToFix.OldAssemblyToFix;
                }
                else if (serializedType.Assembly.FullName.StartsWith("mscorlib", StringComparison.Ordinal))
                {
                    if (MscorlibAssemblyName == null)
                    {
                        AssemblyName name = serializedType.Assembly.GetName();
                        name.Version = new Version(2, 0, 0, 0);
                        MscorlibAssemblyName = name.FullName;
                    }
                    assemblyName = MscorlibAssemblyName;
                }
                else
                {
                    assemblyName = serializedType.Assembly.FullName;
                }
            }
        }

        /// <summary>
        /// Pairs an assembly's current full name with the same name carrying the old version.
        /// </summary>
        internal class AssemblyToFix
        {
            public string OldAssemblyToFix { get; set; }
            public string NewAssemblyToFix { get; set; }
        }

        /// <summary>
        /// Shared by every Binder that CreateSerializeLightFile makes, for the whole process.
        /// </summary>
        private static List<AssemblyToFix> assemblyListToFix = new List<AssemblyToFix>();

        private static SerializeLightFile CreateSerializeLightFile()
        {
            // A new file object and Binder are made for each call; only the fix list is shared.
            return new SerializeLightFile()
            {
                Binder = new Binder(assemblyListToFix)
            };
        }

        public static void AddAssemblyToFix(Assembly assembly, Version oldVersion)
        {
            var assemblyToFix = new AssemblyToFix();
            assemblyToFix.NewAssemblyToFix = assembly.FullName;

            //decompose full name to replace version
            var assemblyName = assembly.GetName();
            assemblyName.Version = oldVersion;

            assemblyToFix.OldAssemblyToFix = assemblyName.FullName;
            // Nothing is checked for duplicates; an entry added twice is stored twice, and
            // FindInAssemblyList uses the first.
            assemblyListToFix.Add(assemblyToFix);
        }

        #endregion Serialization

        /// <summary>
        /// Event to launch when error on load
        /// </summary>
        /// <param name="e"></param>
        private static void OnErrorOnLoadConfiguration(EventArgs e)
        {
            // With no subscribers this does nothing.
            if (ErrorOnLoadConfiguration != null)
            {
                ErrorOnLoadConfiguration(null, e);
            }
        }
    }
}
