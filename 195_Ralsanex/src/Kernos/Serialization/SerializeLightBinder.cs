using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using Ralsanex.Platform.Management;

namespace Ralsanex.Kernos.Serialization
{
	/// <summary>
	/// Allow definition of custom serialization data.
	/// </summary>
	public class SerializeLightBinder
	{
		/// <summary>
		/// In this virtual function the user can control how the type of an object
		/// is resolved during deserialization into an object.  This may be used
		/// to redefine to type or to fix incompatibilities between versions.
		/// </summary>
		virtual public Type BindToType(string assemblyName, string typeName)
		{
			if (brokenVersionReferenceList != null)
			{
				foreach (BrokenVersionPair brokenPair in brokenVersionReferenceList)
				{
					if (0 == String.Compare(assemblyName, 0,
							brokenPair.brokenAssemblyName, 0,
							brokenPair.brokenAssemblyName.Length, StringComparison.CurrentCultureIgnoreCase))
					{
						assemblyName = brokenPair.fixedAssemblyName;
					}
				}
			}

			if (typeLoadRedirectList != null)
			{
				foreach (TypeLoadPair typeLoadPair in typeLoadRedirectList)
				{
					if (String.Compare(
							assemblyName, 0,
							typeLoadPair.loadAssemblyName, 0,
							typeLoadPair.loadAssemblyName.Length,
							StringComparison.CurrentCultureIgnoreCase) == 0)
					{
						if (String.Compare(
							typeName,
							typeLoadPair.loadTypeName,
							StringComparison.CurrentCultureIgnoreCase) == 0)
						{
							assemblyName = typeLoadPair.redirectedLoadAssemblyName;
							typeName = typeLoadPair.redirectLoadTypeName;
						}
					}
				}
			}

			Assembly assemblyLoaded = Assembly.Load(assemblyName);

			return assemblyLoaded.GetType(typeName);
		}

		/// <summary>
		/// In this virtual function the user can control what strings are written
		/// to the serialization file for the assembly and type.  This may be used
		/// to redefine to type or to fix incompatibilities between versions.
		/// </summary>
		virtual public void BindToName(System.Type objType, out string assemblyName, out string typeName)
		{
			assemblyName = objType.Assembly.FullName;
			typeName = objType.FullName;

			if (typeLoadRedirectList != null)
			{
				foreach (TypeLoadPair typeLoadPair in typeLoadRedirectList)
				{
					if (String.Compare(
							typeName,
							typeLoadPair.loadTypeName,
							StringComparison.CurrentCulture) == 0)
					{
						if (String.Compare(
							assemblyName, 0,
							typeLoadPair.loadAssemblyName, 0,
							typeLoadPair.loadAssemblyName.Length,
							StringComparison.CurrentCulture) == 0)
						{
							assemblyName = typeLoadPair.redirectedLoadAssemblyName;
							typeName = typeLoadPair.redirectLoadTypeName;
						}
					}
				}
			}
		}

		public void DefineAssemblyTypeIncompatibility(string brokenAssemblyName, string fixedAssemblyName)
		{
			if (brokenVersionReferenceList == null)
			{
				brokenVersionReferenceList = new List<BrokenVersionPair>();
			}

			brokenVersionReferenceList.Add(
				new BrokenVersionPair(brokenAssemblyName, fixedAssemblyName));
		}

		public void DefineTypeLoadRedirect(
			string assemblyName, string typeName,
			string redirectedAssemblyName, string redirectedTypeName)
		{
			if (typeLoadRedirectList == null)
			{
				typeLoadRedirectList = new List<TypeLoadPair>();
			}

			typeLoadRedirectList.Add(new TypeLoadPair(
				assemblyName, typeName,
				redirectedAssemblyName, redirectedTypeName));
		}

		protected List<BrokenVersionPair> brokenVersionReferenceList;
		protected List<TypeLoadPair> typeLoadRedirectList;

		protected struct BrokenVersionPair
		{
			public string brokenAssemblyName;
			public string fixedAssemblyName;

			public BrokenVersionPair(string brokenName, string newName)
			{
				brokenAssemblyName = brokenName;
				fixedAssemblyName = newName;
			}

			public BrokenVersionPair(StreamReader reader)
			{
				brokenAssemblyName = reader.ReadLine();
				fixedAssemblyName = reader.ReadLine();
			}
		}

		protected struct TypeLoadPair
		{
			public string loadAssemblyName;
			public string loadTypeName;
			public string redirectedLoadAssemblyName;
			public string redirectLoadTypeName;

			public TypeLoadPair(
				string assemblyName, string typeName,
				string redirectedAssemblyName, string redirectedTypeName)
			{
				loadAssemblyName = assemblyName;
				loadTypeName = typeName;
				redirectedLoadAssemblyName = redirectedAssemblyName;
				redirectLoadTypeName = redirectedTypeName;
			}
		}
	}
}
