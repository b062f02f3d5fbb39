/*
 * Resolves the type names found in serialized data to runtime types during deserialization.
 * BindToType first rewrites the type name with the caller's replacement table. It then returns an
 * explicit binding when the rewritten name is a key. Otherwise it asks Type.GetType for "typeName,
 * assemblyName". If that throws, FF4Fix swaps older assembly version strings for newer ones and
 * tries once more. Both dictionaries are kept by reference, so later changes by the caller take
 * effect here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization
{
	internal class BinderBase : SerializationBinder
	{
		/// <summary>
		/// Keys must equal type names as they are after ReplaceAssembly has run, not as they appear
		/// in the stream.
		/// </summary>
		private readonly Dictionary<string, Type> _bindings;
		/// <summary>
		/// May be null, in which case type names pass through unchanged.
		/// </summary>
		private readonly Dictionary<string, string> _assembliesReplacement;
		private readonly List<AssemblyMapping> _ff4Mappings;
		// ReSharper disable MemberCanBePrivate.Global
		public BinderBase(Dictionary<string, Type> bindings, Dictionary<string, string> assembliesReplacement)
		// ReSharper restore MemberCanBePrivate.Global
		{
			_bindings = bindings;
			_assembliesReplacement = assembliesReplacement;

			// Each entry pairs an older assembly-and-version prefix with a newer one. The order
			// matters for the assembly name, which takes only the first entry that matches.
			_ff4Mappings = new List<AssemblyMapping>
				{
					new AssemblyMapping
						{
							NewVersion = "Ralsanex.Kernos, Version=2.4.0.0",
							OldVersion = "Ralsanex.Kernos, Version=2.0.0.0"
						},
					new AssemblyMapping
						{
							NewVersion = "Ralsanex.Fip2, Version=1.4.0.0",
							OldVersion = "Ralsanex.Fip2, Version=1.1.0.0"
						},
					new AssemblyMapping
						{
							NewVersion = "mscorlib, Version=4.0.0.0",
							OldVersion = "mscorlib, Version=2.0.0.0"
						}
				};
		}

		public override Type BindToType(string assemblyName, string typeName)
		{
			typeName = ReplaceAssembly(typeName);

			if (_bindings.ContainsKey(typeName))
				// ReSharper disable once TailRecursiveCall
				return _bindings[typeName];

			try
			{
				// throwOnError is true, so an unresolvable name raises and falls into the
				// version-rewrite retry instead of returning null.
				return Type.GetType(String.Format("{0}, {1}", typeName, assemblyName), true);
			}
			catch (Exception)
			{
				return FF4Fix(assemblyName, typeName);
			}
		}

		private string ReplaceAssembly(string typeName)
		{
			if (_assembliesReplacement != null)
			{
				// Matches any key that occurs as a substring. Only the first match in dictionary
				// enumeration order is applied, but Replace swaps every occurrence of that key.
				var replace = _assembliesReplacement.Where(x => typeName.Contains(x.Key)).ToArray();
				if (replace.Length != 0)
				{
					return typeName.Replace(replace[0].Key, replace[0].Value);
				}
			}

			return typeName;
		}

		private Type FF4Fix(string assemblyName, string typeName)
		{
			var assemblyReplaced = false;
			// Every mapping is applied to the type name, since a generic type name can embed
			// several assembly-qualified arguments. The assembly name is rewritten at most once.
			foreach (var mapping in _ff4Mappings)
			{
				if (typeName.Contains(mapping.OldVersion))
				{
					typeName = typeName.Replace(mapping.OldVersion, mapping.NewVersion);
				}
				if (!assemblyReplaced && assemblyName.Contains(mapping.OldVersion))
				{
					assemblyName = assemblyName.Replace(mapping.OldVersion, mapping.NewVersion);
					assemblyReplaced = true;
				}
			}

			// This call omits throwOnError, so a name that is still unknown yields null rather
			// than an exception.
			return Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
		}
	}
}
