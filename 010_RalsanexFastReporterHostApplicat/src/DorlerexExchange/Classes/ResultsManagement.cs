using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi;
using Ralsanex.FastReporter.HostApplication.Exchange;
using Ralsanex.FastReporter.HostApplication.Exchange.WebApi;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.DorlerexExchange.Classes
{
    /// <summary>
    /// Uploads the selected files to the signed-in user's Dorlerex Exchange workspace: each file's JSON briefs,
    /// with their complements (attachments) put in the storage the attachment service names.
    /// </summary>
    internal static class ResultsManagement
    {
        internal static void UploadResults()
        {
            var services = FastReporterHaServices.CreateInstance();
            var mainForm = services.GetService<MainForm>();
            List<ITestFile> files = services.GetService<IFileWindowServices>().SelectedFiles;
            string workspaceId = services.GetService<LoginUser>().WorkspaceId;
            var failed = new List<string>();

            foreach (ITestFile file in files)
            {
                string name = Path.GetFileName(file.FileName);
                try
                {
                    foreach (var brief in file.GetBriefJsonData().Where(b => !string.IsNullOrEmpty(b.Key)))
                    {
                        var complements = UploadComplements(services.GetService<AttachmentWebApiClient>(), workspaceId, brief.Value);
                        if (complements == null ||
                            !services.GetService<MeasurementWebApiClient>().UploadBrief(workspaceId, name, brief.Key, complements))
                        {
                            failed.Add(name);
                            break;
                        }
                    }
                }
                catch (Exception exception) when (exception is NoWebAccessException || exception is UserUnauthenticatedException)
                {
                    failed.Add(name);
                }
            }

            MessageBox.Show(mainForm, failed.Count == 0 ? Resources.UploadResultsSucceeded : Resources.ECUploadError_Message + Environment.NewLine + string.Join(Environment.NewLine, failed),
                Application.ProductName, MessageBoxButtons.OK, failed.Count == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        /// <summary>The names the uploaded complements are stored under, or null when one fails.</summary>
        private static List<string> UploadComplements(AttachmentWebApiClient client, string workspaceId, List<Contracts.Classes.DorlerexExchangeComplementsInfo> complements)
        {
            var names = new List<string>();
            foreach (var complement in complements ?? new List<Contracts.Classes.DorlerexExchangeComplementsInfo>())
            {
                var (success, uploadUrl, fileItemName) = client.GetAttachmentUrl(workspaceId, complement.FileName);
                if (!success || !TokenLessWebApiClient.UploadAttachmentToBucket(uploadUrl, complement))
                {
                    return null;
                }
                names.Add(fileItemName);
            }
            return names;
        }
    }
}
