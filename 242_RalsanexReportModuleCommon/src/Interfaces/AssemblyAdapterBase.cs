/*
 * Indexes an assembly's embedded resource names by short name and turns a requested name into a
 * stream. Subclasses supply the stream access and the resource managers. The constructor builds a
 * case-insensitive map from short name to full name, and GetStream looks a name up there before
 * calling GetResourceStream.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using Ralsanex.Report.Module.Common.Metadata;

namespace Ralsanex.Report.Module.Common.Interfaces
{
    public abstract class AssemblyAdapterBase
    {
        /// <summary>
        /// The key is the last two dot-separated parts of a full name, so "Asm.Images.Logo.png"
        /// gives "Logo.png"; the value is the full name.
        /// </summary>
        private readonly Dictionary<string, string> resourceNames;

        protected string AssemblyNamespace;

        protected AssemblyAdapterBase(string assemblyNamespace, IEnumerable<string> resourceNames)
        {
            AssemblyNamespace = assemblyNamespace;
            this.resourceNames = new Dictionary<string, string>(System.StringComparer.InvariantCultureIgnoreCase);
            foreach (string resourceName in resourceNames)
            {
                // Add throws if two full names share a short name, ignoring case. RemoveNamespace
                // needs at least one dot in every name.
                this.resourceNames.Add(RemoveNamespace(resourceName), resourceName);
            }
        }

        protected abstract Stream GetResourceStream(string fullResourceName);

        public abstract ResourceManager CreateResourceManager(MetaData metadata);
        public abstract ResourceManager CreateDefaultResourceManager(MetaData metadata);
        
        public string PrefixNamespace(string suffix)
        {
            return string.Format("{0}.{1}", AssemblyNamespace, suffix);
        }

        public IEnumerable<string> GetResourceNames()
        {
            return resourceNames.Keys;
        }

        public Stream GetStream(string resourceName)
        {
            string fullResourceName = GetFullResourceName(resourceName);
            if (!string.IsNullOrEmpty(fullResourceName))
            {
                return GetResourceStream(fullResourceName);
            }
            return null;
        }

        private string GetFullResourceName(string resourceName)
        {
            string fullResourceName;
            if (!resourceNames.TryGetValue(resourceName, out fullResourceName))
            {
                // This fallback also lets callers pass a full name. The result is null when
                // neither lookup matches, and GetStream then returns null.
                fullResourceName =
                    resourceNames.Values.FirstOrDefault(
                        x => string.Compare(x, resourceName, System.StringComparison.InvariantCultureIgnoreCase) == 0);
            }
            return fullResourceName;
        }

        private static string RemoveNamespace(string resourceName)
        {
            var names = resourceName.Split('.');
            return names[names.Length - 2] + "." + names[names.Length - 1];
        }
    }
}
