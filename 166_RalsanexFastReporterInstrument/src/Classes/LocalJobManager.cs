/*
 * Writes LocalJobInformation to a text file as JSON using default System.Text.Json options, and
 * reads such a file back into an object with the same options.
 */
using Ralsanex.FastReporter.ContractLayer.Classes;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Ralsanex.FastReporter.Instrument.Classes
{
    public static class LocalJobManager
    {
        internal static async Task WriteLocalJobFileAsync(string jobFileName, LocalJobInformation localJobInformation)
        {
            var options = new JsonSerializerOptions();

            var jsonString = JsonSerializer.Serialize(localJobInformation, options);

            // File.CreateText overwrites any existing file of that name.
            using (StreamWriter textWriter = File.CreateText(jobFileName))
            {
                await textWriter.WriteAsync(jsonString);
                await textWriter.FlushAsync();
                textWriter.Close();
            }
        }

        public static LocalJobInformation LoadLocalJobFile(string jobPath)
        {
            using (StreamReader r = File.OpenText(jobPath))
            {
                var json = r.ReadToEnd();
                var options = new JsonSerializerOptions();
                // A file whose JSON is the literal null yields a null result.
                return JsonSerializer.Deserialize<LocalJobInformation>(json, options);

            }
        }
    }
}
