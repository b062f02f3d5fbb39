/*
 * Reads metadata and location details of an assembly. The attribute lookups return the first
 * matching attribute declared on the assembly, and the title and company helpers build on that
 * lookup, returning null when the attribute is absent. The location helpers take the code base
 * reported by the assembly name and turn a "file:" URI into a local path before the directory or
 * file name is taken from it.
 */
using System;
using System.IO;
using System.Reflection;

namespace Ralsanex.Catalog
{
    public static class AssemblyClassExtensions
    {
        public static TAttribute GetAttribute<TAttribute>(this Assembly assembly) where TAttribute : Attribute
        {
            object[] objCustomAttributes = assembly.GetCustomAttributes(typeof(TAttribute), false);
            // An empty result gives null rather than an exception; when several attributes match,
            // only the first one is returned.
            if (objCustomAttributes == null || objCustomAttributes.Length == 0)
            {
                return null;
            }
            // The "as" cast yields null instead of throwing if the element is not a TAttribute.
            return (objCustomAttributes[0] as TAttribute);
        }
        public static TAttribute[] GetAttributes<TAttribute>(this Assembly assembly) where TAttribute : Attribute
        {
            object[] objCustomAttributes = assembly.GetCustomAttributes(typeof(TAttribute), false);
            if (objCustomAttributes == null)
            {
                return new TAttribute[] { };
            }
            return ((TAttribute[])objCustomAttributes);
        }
        
        public static string GetAssemblyTitle(this Assembly assembly)
        {
            // This is called in static form rather than extension form, so the first-match and
            // null-when-absent rules of GetAttribute apply here.
            AssemblyTitleAttribute oAssemblyTitleAttribute = AssemblyClassExtensions.GetAttribute<AssemblyTitleAttribute>(assembly);
            if (oAssemblyTitleAttribute != null)
            {
                return oAssemblyTitleAttribute.Title;
            }
            return null;
        }
        public static string GetAssemblyCompany(this Assembly assembly)
        {
            AssemblyCompanyAttribute oAssemblyCompanyAttribute = AssemblyClassExtensions.GetAttribute<AssemblyCompanyAttribute>(assembly);
            if (oAssemblyCompanyAttribute != null)
            {
                return oAssemblyCompanyAttribute.Company;
            }
            return null;
        }

        /// <summary>
        /// Get local directory path where assembly is located
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static string GetDirectory(this Assembly assembly)
        {
            string assemblyPath = assembly.GetName().CodeBase;
            if (assemblyPath.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                assemblyPath = new Uri(assemblyPath).LocalPath;
            }
            return Path.GetDirectoryName(assemblyPath); 
        }

        /// <summary>
        /// Get local file name of assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static string GetFileName(this Assembly assembly)
        {
            // Uses the same local path as GetFilePath.
            return Path.GetFileName(assembly.GetFilePath());
        }

        /// <summary>
        /// Get local file path of assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static string GetFilePath(this Assembly assembly)
        {
            // A code base that does not start with "file:" is returned as it is.
            string assemblyPath = assembly.GetName().CodeBase;
            if (assemblyPath.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                assemblyPath = new Uri(assemblyPath).LocalPath;
            }
            return assemblyPath; 
       }
    }
}
