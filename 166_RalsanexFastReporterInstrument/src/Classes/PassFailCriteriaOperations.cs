/*
 * Wraps a StandardsAndThresholdsClient built from the host's address and port, to list, download,
 * upload, update and delete pass/fail standards. Standards are referred to by name: the list call
 * turns each name into an unselected PassFailCriteria, and a download fetches the JSON for that
 * name and writes it to a local file. Disposing releases the client.
 */
using Com.Dorlerex.FlowAutomation.RpcBridge;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Instrument.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Ralsanex.FastReporter.Instrument.Classes
{
    internal sealed class PassFailCriteriaOperations : IDisposable
    {

        readonly StandardsAndThresholdsClient standardsAndThresholdsClient;

        public PassFailCriteriaOperations(AutomationHostWrapper host)
        {
            standardsAndThresholdsClient = new StandardsAndThresholdsClient(host.IpV4, host.Port);

        }

        private Task<string> GetStandardById(string id)
        {
            return standardsAndThresholdsClient.GetStandardById(id);
        }


        public async Task<List<PassFailCriteria>> GetPassFailCriteriaLis()
        {
            
            var standardNameLists = await standardsAndThresholdsClient.GetStandardList();

           
            // When the client returns null, the ?. chain yields null, and the next line replaces
            // it with an empty list, so callers never receive null.
            var passFailCriteriaList = standardNameLists?.Select(std => new PassFailCriteria
            {
                Selected = false,
                Name = std
            })?.ToList();


            passFailCriteriaList ??= new List<PassFailCriteria>();

            return passFailCriteriaList;



        }

        public async Task DownloadPassFailCriteria(PassFailCriteria passFailCriteria, string fileName)
        {
            // The criteria's Name serves as the id for the lookup.
            var jsonData = await GetStandardById(passFailCriteria.Name);

            SaveJsonFile(jsonData, fileName);
        }

        private static void SaveJsonFile(string jsonData, string fileName)
        {
            // WriteAllText replaces any existing file with the JSON string exactly as received.
            File.WriteAllText(fileName, jsonData);
        }

        public void Dispose()
        {
            standardsAndThresholdsClient?.Dispose();
        }

        public async Task DeleteSingleStandard(string fileName)
        {
            // The argument is passed to the client as the standard id.
            await standardsAndThresholdsClient.DeleteStandardById(fileName);
        }


        public async Task UploadPassFailCriteria(string jsonFile)
        {
            // The string is handed straight to the client; nothing is read from disk here.
            await standardsAndThresholdsClient.AddStandard(jsonFile);
        }

        public async Task UpdatePassFailCriteria(string id, string jsonFile)
        {
            await standardsAndThresholdsClient.UpdateStandard(id, jsonFile);
        }

    }
}
