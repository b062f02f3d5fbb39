/*
 * Creates instances of plugin classes whose assemblies are listed in the registry.
 * GetDynamicObjects opens the configured key under LocalMachine and then CurrentUser, loads an
 * assembly named by each subkey into one list without repeats, then scans each assembly for public
 * classes derived from the requested base type and creates each through its public parameterless
 * constructor. An assembly can limit the scan by declaring IdentifierTypeAttribute entries;
 * otherwise all its loadable types are checked. Constructor failures and I/O load failures are
 * written to Trace and skipped, so one bad entry does not stop the rest.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Microsoft.Win32;
using System.IO;
using Ralsanex.Kernos.Diagnostics;

namespace Ralsanex.Kernos.Platform.Detection
{
	internal class RegistryDynamicObjectListProvider : IDynamicObjectListProvider
	{
		private const string AssemblyNameKey = "AssemblyName";
		private const string AssemblyFileKey = "AssemblyFile";

		/// <summary>
		/// Relative path opened under both LocalMachine and CurrentUser.
		/// </summary>
		private string registryKeyPath;


		public RegistryDynamicObjectListProvider(string registryKeyPath)
		{
			if (registryKeyPath == null)
			{
				throw new ArgumentNullException();
			}

			this.registryKeyPath = registryKeyPath;
		}

		public List<object> GetDynamicObjects(Type baseObjectType)
		{
			if (baseObjectType == null)
			{
				throw new ArgumentNullException();
			}

			List<Assembly> assemblyList = new List<Assembly>();

			// OpenSubKey returns null when the key is absent, and GetAssembliesFromRegistry treats
			// a null key as nothing to load.
			using(RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(this.registryKeyPath))
			{
				GetAssembliesFromRegistry(assemblyList, registryKey);
			}

			// LocalMachine is read first, so its assemblies, and the objects built from them, come
			// first in the result.
			using(RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(this.registryKeyPath))
			{
				GetAssembliesFromRegistry(assemblyList, registryKey);
			}

			return GetObjectInstanceFromAssemblyList(assemblyList, baseObjectType);
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		protected internal static List<object> GetObjectInstanceFromAssemblyList(List<Assembly> assemblyList, Type baseObjectType)
		{
			Type[] noTypes = new Type[0];
			List<object> objectList = new List<object>();

			foreach(Assembly assembly in assemblyList)
			{
				Type[] detectionTypes;
				// When present, these attributes replace the full type scan for this assembly.
				object[] types = assembly.GetCustomAttributes(typeof(IdentifierTypeAttribute), false);

				if (types == null || types.Length == 0)
				{
					detectionTypes = GetTypes(assembly);
				}
				else
				{
					detectionTypes = new Type[types.Length];

					for(int r = 0; r < types.Length; r++)
					{
						// For example, two attributes give a two-element array of exactly those
						// types, which must still pass the public, class and subclass checks
						// below.
						detectionTypes[r] = ((IdentifierTypeAttribute)types[r]).Value;
					}
				}

				foreach(Type dynamicObjectType in detectionTypes)
				{
					//
					// Instantiate detector
					//
					if (dynamicObjectType.IsPublic && dynamicObjectType.IsClass && dynamicObjectType.IsSubclassOf(baseObjectType))
					{
						// GetConstructor with an empty type array finds only a public
						// parameterless constructor; types without one are skipped silently.
						ConstructorInfo constructor = dynamicObjectType.GetConstructor(noTypes);

						if (constructor != null)
						{
							try
							{
								// Any exception from creating the instance is traced and the type
								// is skipped, leaving earlier objects in the list.
								object dynamicObject = constructor.Invoke(null);
								objectList.Add(dynamicObject);
							}
							catch(Exception ex)
							{
								Trace.WriteLine(string.Format("An error occurred while invoking constructor on class {0}\n\nException:\n{1}", dynamicObjectType.Name, ex.ToString()));
							}
						}
					}
				}
			}

			return objectList;
		}

		/// <summary>
		/// Appends to assemblyList rather than replacing it, which lets GetDynamicObjects merge
		/// both hives into one list.
		/// </summary>
		protected internal static void GetAssembliesFromRegistry(List<Assembly> assemblyList, RegistryKey regKey)
		{
			if (assemblyList == null)
			{
				throw new ArgumentNullException("assemblyList");
			}

			//
			// Get the assemblies and types that have to inspected
			//
			if (regKey != null)
			{
				Trace.WriteLine("Detection: Loading assemblies in registry key:" + regKey.ToString());

				foreach(string subkeyName in regKey.GetSubKeyNames())
				{
					using(RegistryKey subkey = regKey.OpenSubKey(subkeyName))
					{
						try
						{
							//
							// First try to load an assembly from a file (takes precedence)
							//
							string dynamicFileName = subkey.GetValue(AssemblyFileKey) as string;

							// AssemblyFile takes precedence: AssemblyName is read only when
							// AssemblyFile is missing, not a string, or empty.
							if (dynamicFileName != null && dynamicFileName.Length > 0)
							{
								Trace.WriteLine("Detection: Loading assembly file:" + subkeyName + " -> " + dynamicFileName);
								Assembly assembly = Assembly.LoadFrom(dynamicFileName);

								// An assembly already in the list, such as one named under both
								// hives, is not added twice.
								if (!assemblyList.Contains(assembly))
								{
									assemblyList.Add(assembly);
								}
							}
							else
							{
								//
								// Then try to load the assembly from the name
								//
								dynamicFileName = subkey.GetValue(AssemblyNameKey) as string;

								if (dynamicFileName != null && dynamicFileName.Length > 0)
								{
									Trace.WriteLine("Detection: Loading assembly name:" + subkeyName + " -> " + dynamicFileName);
									Assembly assembly = Assembly.Load(dynamicFileName);

									if (!assemblyList.Contains(assembly))
									{
										assemblyList.Add(assembly);
									}
								}
							}
						}
						catch(IOException ex)
						{
							// Only IOException, including FileNotFoundException and
							// FileLoadException, is caught per subkey; other load errors propagate
							// out of GetDynamicObjects.
							Trace.WriteLine(ex);
						}
					}
				}
			}
		}

		/// <summary>
		/// ReflectionTypeLoadException.Types holds null for each type that failed to load; those
		/// are dropped and the loadable types returned.
		/// </summary>
		public static Type[] GetTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch(ReflectionTypeLoadException ex)
			{
				List<Type> resultList = new List<Type>();

				foreach(Type type in ex.Types)
				{
					if (type != null)
					{
						resultList.Add(type);
					}
				}

				return resultList.ToArray();
			}
		}
	}
}
