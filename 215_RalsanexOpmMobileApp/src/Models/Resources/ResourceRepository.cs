/*
 * Reads an embedded resource of this assembly as text, adding the resource namespace prefix to the
 * given file name. If no resource has that name, the null stream makes the StreamReader
 * constructor throw.
 */
using System.IO;
using System.Reflection;

namespace Ralsanex.Opm.MobileApp.Models.Resources
{
    public class ResourceRepository : IResourceRepository
    {
        public string GetFileContent(string filename)
        {
            var assembly = typeof(ResourceRepository).GetTypeInfo().Assembly;
            var pathedFilename = "Ralsanex.Opm.MobileApp.Resources." + filename;
            using (var stream = assembly.GetManifestResourceStream(pathedFilename))
            using (var reader = new StreamReader(stream))
            {
                var content = reader.ReadToEnd();
                return content;
            }
        }
    }
}
