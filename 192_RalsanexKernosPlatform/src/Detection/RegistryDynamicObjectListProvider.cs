using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Ralsanex.Kernos.Diagnostics;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Instantiates product identifiers by reading assembly information from the system registry.
    /// </summary>
    internal class RegistryDynamicObjectListProvider : IDynamicObjectListProvider
    {
        /// <summary>
        /// Value names read from each plug-in subkey; a file path takes precedence over an assembly
        /// name.
        /// </summary>
        private const string AssemblyNameKey = "AssemblyName";
        private const string AssemblyFileKey = "AssemblyFile";
        private string registryKeyPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistryDynamicObjectListProvider"/> class.
        /// </summary>
        /// <param name="registryKeyPath">The registry key path.</param>
        public RegistryDynamicObjectListProvider(string registryKeyPath)
        {
            if (registryKeyPath == null)
            {
                throw new ArgumentNullException();
            }

            this.registryKeyPath = registryKeyPath;
        }

        #region IDynamicObjectListProvider Members

        /// <summary>
        /// Gets the dynamic object list by reading the registry.
        /// </summary>
        /// <param name="baseObjectType">Type of the base object.</param>
        /// <returns></returns>
        public List<object> GetDynamicObjects(Type baseObjectType)
        {
            if (baseObjectType == null)
            {
                throw new ArgumentNullException();
            }

            List<Assembly> assemblyList = new List<Assembly>();

            // Machine entries are read before user entries, so machine plug-ins come first in the
            // list; a missing key is skipped.
            using (RegistryKey machineRegKey = Registry.LocalMachine.OpenSubKey(this.registryKeyPath))
            {
                GetAssembliesFromRegistry(assemblyList, machineRegKey);
            }

            using (RegistryKey userRegKey = Registry.CurrentUser.OpenSubKey(this.registryKeyPath))
            {
                GetAssembliesFromRegistry(assemblyList, userRegKey);
            }

            // Only public, non-abstract-checked classes deriving from the base type with a public
            // parameterless constructor are created.
            return GetObjectInstanceFromAssemblyList(assemblyList, baseObjectType);
        }

        #endregion

        #region Protected internal methods

        /// <summary>
        /// Gets the object instance from the assembly list provided.
        /// </summary>
        /// <param name="assemblyList">The assembly list.</param>
        /// <param name="baseObjectType">Type of the base object.</param>
        /// <returns>The instances of every sub class of the baseObjectType found in the given assemblies</returns>
        protected internal static List<object> GetObjectInstanceFromAssemblyList(List<Assembly> assemblyList, Type baseObjectType)
        {
            Type[] emptyTypeArray = new Type[0];
            List<object> objectList = new List<object>();
            foreach (Assembly assembly in assemblyList)
            {
                Type[] typesToScan;
                // When an assembly declares identifier types with the attribute, only those types
                // are scanned instead of every type in it.
                object[] identifierTypeAttributes = assembly.GetCustomAttributes(typeof(IdentifierTypeAttribute), false);
                if ((identifierTypeAttributes == null) || (identifierTypeAttributes.Length == 0))
                {
                    typesToScan = GetTypes(assembly);
                }
                else
                {
                    typesToScan = new Type[identifierTypeAttributes.Length];
                    for (int i = 0; i < identifierTypeAttributes.Length; i++)
                    {
                        typesToScan[i] = ((IdentifierTypeAttribute)identifierTypeAttributes[i]).Value;
                    }
                }

                foreach (Type type in typesToScan)
                {
                    // IsSubclassOf excludes the base type itself and interfaces, so only derived
                    // classes are considered.
                    if (type.IsPublic && type.IsClass && type.IsSubclassOf(baseObjectType))
                    {
                        //Now get the constructor of the sub class... and create an object based on it
                        ConstructorInfo constructorInfo = type.GetConstructor(emptyTypeArray);
                        if (constructorInfo != null)
                        {
                            // A failing constructor is logged and skipped so that one bad plug-in
                            // does not stop the others from loading.
                            try
                            {
                                object newIdentifier = constructorInfo.Invoke(null);
                                objectList.Add(newIdentifier);
                            }
                            catch(Exception ex)
                            {
                                Ralsanex.Kernos.Diagnostics.Trace.WriteLine(string.Format("An error occurred while invoking constructor on class {0}\n\nException:\n{1}", type.Name, ex.ToString()));
                            }
                        }
                    }
                }
            }

            return objectList;
        }

        /// <summary>
        /// Gets the assemblies from registry.
        /// </summary>
        /// <param name="assemblyList">The assembly list.</param>
        /// <param name="regKey">The reg key.</param>
        protected internal static void GetAssembliesFromRegistry(List<Assembly> assemblyList, RegistryKey regKey)
        {
            if (assemblyList == null)
            {
                throw new ArgumentNullException("assemblyList");
            }

            // A missing registry key arrives as null and simply adds nothing.
            if (regKey != null)
            {
                Ralsanex.Kernos.Diagnostics.Trace.WriteLine("Detection: Loading assemblies in registry key:" + regKey.ToString());
                foreach (string name in regKey.GetSubKeyNames())
                {
                    using (RegistryKey subRegKey = regKey.OpenSubKey(name))
                    {
                        try
                        {
                            // A non-string or empty file value falls back to the assembly name
                            // value.
                            string assemblyFile = subRegKey.GetValue(AssemblyFileKey) as string;
                            if (!string.IsNullOrEmpty(assemblyFile))
                            {
                                Ralsanex.Kernos.Diagnostics.Trace.WriteLine("Detection: Loading assembly file:" + name + " -> " + assemblyFile);
                                Assembly assembly = Assembly.LoadFrom(assemblyFile);
                                // The same assembly listed twice, or under both machine and user
                                // keys, is added only once.
                                if (!assemblyList.Contains(assembly))
                                {
                                    assemblyList.Add(assembly);
                                }
                            }
                            else
                            {
                                string assemblyName = subRegKey.GetValue(AssemblyNameKey) as string;
                                if (!string.IsNullOrEmpty(assemblyName))
                                {
                                    Ralsanex.Kernos.Diagnostics.Trace.WriteLine("Detection: Loading assembly name:" + name + " -> " + assemblyName);
                                    Assembly assembly = Assembly.Load(assemblyName);
                                    if (!assemblyList.Contains(assembly))
                                    {
                                        assemblyList.Add(assembly);
                                    }
                                }
                            }
                        }
                        catch (IOException ex)
                        {
                            Ralsanex.Kernos.Diagnostics.Trace.WriteLine(ex);
                        }
                        catch (BadImageFormatException ex)
                        {
                            Ralsanex.Kernos.Diagnostics.Trace.WriteLine(ex);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Helper method to get types from an assembly, in case of an error, it ignores the types that had a problem while loading.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <returns></returns>
        public static Type[] GetTypes(Assembly assembly)
        {
            // A partly loadable assembly still yields the types that did load, so its valid
            // identifiers can be used.
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // For types that failed to be loaded we will ignore them and return only the types that were successfully loaded.
                List<Type> loadedTypes = new List<Type>();
                foreach (Type type in ex.Types)
                {
                    if (type != null)
                    {
                        loadedTypes.Add(type);
                    }
                }
                return loadedTypes.ToArray();
            }
        }
    }
}
