using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos.Serialization;
using Ralsanex.Otdr.Instrument;
using System.Reflection;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Kernos.Optical;
using System.Xml.Serialization;

namespace Ralsanex.Catalog.Otdr
{
    /// <summary>
    /// Provide some utilities to load and save configuration using the SerializeLight from Ralsanex
    /// </summary>
    public static class ConfigurationUtil
    {
        /// <summary>
        /// One shared serializer instance for the whole class; it is not used by the file load and
        /// save paths, which build their own.
        /// </summary>
        private static readonly SerializeLight serializeLight = new SerializeLight();
        /// <summary>
        /// Registered old/new assembly name pairs; every binder built later shares this same list,
        /// so additions affect all subsequent loads and saves.
        /// </summary>
        private static List<AssemblyToFix> assemblyListToFix = new List<AssemblyToFix>();
        /// <summary>
        /// Keyed by the type name found in files, valued by the current type name; a later
        /// registration for the same old name replaces the earlier one.
        /// </summary>
        private static Dictionary<string, string> typeNameRedirect = new Dictionary<string, string>();

        /// <summary>
        /// Event of error on loading of configuration
        /// </summary>
        public static System.EventHandler ErrorOnLoadConfiguration;

        /// <summary>
        /// Add old assembly which cannot be load
        /// </summary>
        /// <param name="assembly">New assembly used to replace the old assembly</param>
        /// <param name="oldVersion">Old version of assembly which cannot be be loading</param>
        /// <remarks>The current executing version of the assembly is concatenated to its old version to have the old name of the assembly</remarks>
        public static void AddAssemblyToFix(Assembly assembly, Version oldVersion)
        {
            // The old name keeps the current culture and public key token and only swaps the
            // version, so both names differ only in the version field.
            AssemblyToFix assemblyToFix = new AssemblyToFix();
            assemblyToFix.NewAssemblyToFix = assembly.FullName;
            AssemblyName assemblyName = assembly.GetName();
            assemblyName.Version = oldVersion;
            assemblyToFix.OldAssemblyToFix = assemblyName.FullName;
            assemblyListToFix.Add(assemblyToFix);
        }

        /// <summary>
        /// Add type name redirection
        /// </summary>
        /// <param name="oldTypeName">The real type name (with full path) saved in the configuration file</param>
        /// <param name="newTypeName">The type name (with full path) replace to the old</param>
        public static void AddTypeNameRedirect(string oldTypeName, string newTypeName)
        {
            typeNameRedirect[oldTypeName] = newTypeName;
        }

        /// <summary>
        /// Create a SerializeLightFile
        /// </summary>
        /// <returns>A file serializer configured for the current configuration system</returns>
        private static SerializeLightFile CreateSerializeLightFile()
        {
            // A fresh serializer per call so each load or save sees the redirections registered so
            // far.
            return new SerializeLightFile { Binder = new Binder(assemblyListToFix) };
        }

        /// <summary>
        /// Delete configuration file
        /// </summary>
        /// <param name="path">The configuration file path</param>
        public static void Delete(string path)
        {
            if (String.IsNullOrEmpty(path)) throw new ArgumentNullException();

            try
            {
                FileInfo fileInfo = new FileInfo(path);
                string fileDirectry = fileInfo.DirectoryName;
                DateTime dateTime = DateTime.Now;

                // The file is renamed with a timestamp prefix rather than removed, e.g.
                // "2024-01-31 - 14-05-09 - app.cfg"; two calls within the same second on the same
                // file collide and Move throws.
                File.Move(path, fileDirectry + "\\" + dateTime.ToString("yyyy-MM-dd - HH-mm-ss - ") + fileInfo.Name);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Load the configuration file in the specified path
        /// </summary>
        /// <param name="path">The path of configuration file to load</param>
        /// <returns>Loaded configuration</returns>
        public static object Load(string path)
        {
            return Load(path, true);
        }

        /// <summary>
        /// Load the configuration file in the specified path
        /// </summary>
        /// <param name="path">The path of configuration file to load</param>
        /// <param name="launchErrorEventIfErrorOnLoad">Have to launch event if a error occured at loading</param>
        /// <returns>Loaded configuration</returns>
        public static object Load(string path, bool launchErrorEventIfErrorOnLoad)
        {
            object loadedAppConfiguration = null;
            try
            {
                // A missing file is not an error: the method returns null without raising the
                // event.
                if (File.Exists(path))
                {
                    loadedAppConfiguration = CreateSerializeLightFile().Load(path);
                }
            }
            catch
            {
                if (launchErrorEventIfErrorOnLoad)
                {
                    // The event is raised with a null sender and null arguments.
                    OnErrorOnLoadConfiguration(null);
                }
                // The bad file is set aside so the next start does not fail on it again; a failure
                // while renaming is ignored so the original load exception is the one rethrown.
                try
                {
                    Delete(path);
                }
                catch
                {
                }
                loadedAppConfiguration = null;
                throw;
            }

            return loadedAppConfiguration;
        }

        private static void OnErrorOnLoadConfiguration(EventArgs e)
        {
            if (ErrorOnLoadConfiguration != null)
            {
                ErrorOnLoadConfiguration(null, e);
            }
        }

        /// <summary>
        /// Save the configuration in the specified path
        /// </summary>
        /// <param name="path">The path of configuration file</param>
        /// <param name="configuration">The configuration to save in the file</param>
        public static void Save(string path, object configuration)
        {
            if (String.IsNullOrEmpty(path) || configuration == null) throw new ArgumentNullException();

            string directory = Path.GetDirectoryName(path);
            // Writing first to a uniquely named temporary file in the same folder leaves the
            // existing file untouched if serialization fails.
            string newFile = Path.Combine(directory, Guid.NewGuid().ToString());
            try
            {
                if (!String.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                CreateSerializeLightFile().Save(newFile, configuration, true);

                // The old file is deleted before the move because File.Move throws when the target
                // exists; between these two calls no file exists at the path.
                File.Delete(path);
                File.Move(newFile, path);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on success too, but after a successful move the temporary file no longer
                // exists, so this only removes leftovers from a failed save.
                if (File.Exists(newFile))
                {
                    File.Delete(newFile);
                }
            }
        }

        internal class AssemblyToFix
        {
            public string NewAssemblyToFix
            {
                get;
                set;
            }

            public string OldAssemblyToFix
            {
                get;
                set;
            }
        }

        internal class Binder : SerializeLightBinder
        {
            private bool fixBindVersion;
            private string MscorlibAssemblyName;
            private List<AssemblyToFix> assemblytoFix;

            public Binder(List<AssemblyToFix> assemblytoFix)
            {
                this.assemblytoFix = assemblytoFix;
                // Version fixing on read is only enabled when the OpticalData assembly is not
                // version 2.0.0.0.
                fixBindVersion = (typeof(OpticalData).Assembly.FullName.IndexOf("Version=2.0.0.0", StringComparison.Ordinal) < 0);

            }

            enum CompareType
            {
                CompareShortName,
                CompareOldVersion,
                CompareNewVersion
            }

            /// <summary>
            /// Names written to files are mapped back to the old names so that older versions can
            /// still read them.
            /// </summary>
            public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                typeName = serializedType.FullName;

                // Reverse lookup of the redirect table by new name, case-insensitive; the first
                // match wins if several old names map to the same new name.
                foreach (var item in typeNameRedirect)
                {
                    if (string.Equals(item.Value, typeName, StringComparison.OrdinalIgnoreCase))
                    {
                        typeName = item.Key;
                        break;
                    }
                }

                AssemblyToFix AssemblyToFixAssembly = FindInAssemblyList(serializedType.Assembly.FullName, CompareType.CompareShortName);

                if (AssemblyToFixAssembly != null)
                {
                    assemblyName = AssemblyToFixAssembly.OldAssemblyToFix;
                }
                else
                {
                    if (serializedType.Assembly.FullName.StartsWith("mscorlib", StringComparison.Ordinal))
                    {
                        if (MscorlibAssemblyName == null)
                        {
                            AssemblyName asmExecute = serializedType.Assembly.GetName();
                            asmExecute.Version = new Version(2, 0, 0, 0);
                            MscorlibAssemblyName = asmExecute.FullName;
                        }
                        assemblyName = MscorlibAssemblyName;
                    }
                    else
                    {
                        assemblyName = serializedType.Assembly.FullName;
                    }
                }
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Stored old assembly names are replaced by the current name only when fixing is
                // enabled.
                if (fixBindVersion)
                {
                    AssemblyToFix AssemblyToFixAssembly = FindInAssemblyList(assemblyName, CompareType.CompareOldVersion);

                    if (AssemblyToFixAssembly != null)
                    {
                        assemblyName = AssemblyToFixAssembly.NewAssemblyToFix;
                    }
                }

                string newType;
                if (typeNameRedirect.TryGetValue(typeName, out newType))
                {
                    typeName = newType;
                }

                // Returns null instead of throwing when the type cannot be resolved.
                return Type.GetType(typeName + ", " + assemblyName, false);
            }

            private AssemblyToFix FindInAssemblyList(string assemblyFullNameToFind, CompareType compareType)
            {
                AssemblyToFix foundAssemblyToFix = null;

                // For the short comparison the prefix is the simple name plus its comma, e.g.
                // "Foo, "; otherwise it is everything before "PublicKeyToken", which still
                // contains the version and culture. A name without a comma or token makes IndexOf
                // return -1 and Substring throw.
                string assemblyNameToFind = (compareType != CompareType.CompareShortName) ?
                    assemblyFullNameToFind.Substring(0, assemblyFullNameToFind.IndexOf("PublicKeyToken")) :
                    assemblyFullNameToFind.Substring(0, assemblyFullNameToFind.IndexOf(",") + 1);

                foreach (AssemblyToFix item in assemblytoFix)
                {
                    // Short-name and new-version lookups match against the new names, old-version
                    // lookups against the old names; the first prefix match in registration order
                    // wins.
                    if ((compareType == CompareType.CompareNewVersion || (compareType == CompareType.CompareShortName) ? item.NewAssemblyToFix : item.OldAssemblyToFix).StartsWith(assemblyNameToFind, StringComparison.Ordinal))
                    {
                        foundAssemblyToFix = item;
                        break;
                    }
                }
                return foundAssemblyToFix;
            }
        }
    }
}
