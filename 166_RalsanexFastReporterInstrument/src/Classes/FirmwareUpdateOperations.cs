/*
 * Wraps a FirmwareUpdateClient built from the host's IPv4 address and port, to query for and run
 * firmware updates. Each public operation first starts a background listener on the client, for
 * the update server or for a local directory, tied to a fresh CancellationTokenSource. It then
 * issues its requests and cancels that source in a finally block, so the listener is stopped
 * whether the call succeeds or throws. A local update file is unpacked as a gzip-compressed tar
 * archive into a per-file temp directory, and a marker file lets later updates from the same file
 * name skip extraction. While StartFirmwareUpdate runs, the client's state changes are turned into
 * resource messages and raised again through OnUpdateStateChanged.
 */
using Com.Dorlerex.FlowAutomation.RpcBridge;
using Dorlerex.Automation;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Instrument.Model;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Ralsanex.FastReporter.Instrument.Properties;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

namespace Ralsanex.FastReporter.Instrument.Classes
{
    internal sealed class FirmwareUpdateOperations : IDisposable
    {

        /// <summary>
        /// The single client behind every operation here; it is created in the constructor and
        /// released by Dispose.
        /// </summary>
        readonly FirmwareUpdateClient firmwareUpdateClient;
        public FirmwareUpdateOperations(AutomationHostWrapper host)
        {
            firmwareUpdateClient = new FirmwareUpdateClient(host.IpV4, host.Port);
            
        }
        public void Dispose()
        {
            firmwareUpdateClient?.Dispose();
        }
        /// <summary>
        /// Raised only while StartFirmwareUpdate has the client's state handler attached.
        /// </summary>
        public event EventHandler<string> OnUpdateStateChanged;

        private void FirmwareUpdateClient_OnUpdateStateChanged(UpdateState state)
        {
            // A state not listed in the switch keeps this empty string, so subscribers still get
            // an event, but with an empty message.
            var message = string.Empty;
            switch (state)
            {
                case UpdateState.ReceivingFirmwareData:
                    message = Resources.Message_ReceivingSoftwareData;
                    break;

                case UpdateState.UpdatingFirmware:
                    message = Resources.Message_UpdatingSoftware;
                    break;

                case UpdateState.FirmwareUpdateCompleted:
                    message = Resources.Message_SoftwareUpdateCompleted;
                    break;

            }

            OnUpdateStateChanged?.Invoke(this, message);
        }

        private void BeginListeningForServerFile(CancellationTokenSource cts)
        {
            // The listener task is not awaited; it keeps running until the calling operation
            // cancels cts in its finally block.
            _ = firmwareUpdateClient.BeginListeningForServerFile(cts).ContinueWith(t =>
            {
                if (t.IsFaulted && t.Exception != null)
                {
                    // there was an error connecting to the client
                    throw t.Exception;
                }
            });
        }

        private void BeginListeningForLocalFile(string baseDirectory, CancellationTokenSource cts)
        {
            // Same as the server listener, but serves files from baseDirectory, which must already
            // hold the extracted image.
            _ = firmwareUpdateClient.BeginListeningForLocalFile(baseDirectory, cts).ContinueWith(t =>
            {
                if (t.IsFaulted && t.Exception != null)
                {
                    // there was an error connecting to the client
                    throw t.Exception;
                }
            });
        }

        public async Task<(string softwareTitle, string current_SW_Version, string availableVersion, bool CanBeUpdated)> GetFirmwareUpdateInformation(CancellationToken cancellationToken)
        {
            var cts = new CancellationTokenSource();
            try
            {
                // The listener is started before the requests are issued, and the finally block
                // stops it again.
                BeginListeningForServerFile(cts);

                var productInformationTask = firmwareUpdateClient.GetProductInformation();
                var checkUpdateTask = firmwareUpdateClient.CheckUpdate(UpdateTechnique.Unspecified, null, FileOrigin.UpdateServer, string.Empty);
                // Both requests run at once; WhenAll waits for both and rethrows if either of them
                // failed.
                await Task.WhenAll(productInformationTask, checkUpdateTask);

                // The token is checked only here, after both requests have finished; a cancelled
                // call returns default, a tuple of three nulls and false.
                if (cancellationToken.IsCancellationRequested)
                {
                    return default;
                }

                var productInformation = productInformationTask.Result;
                var checkUpdateResponse = checkUpdateTask.Result;

                // A response with no Error object also fails this check, because null differs from
                // ErrorCode.NoError.
                if (checkUpdateResponse?.Error?.ErrorCode != ErrorCode.NoError)
                {
                    throw new Exception($"[Error {checkUpdateResponse?.Error?.ErrorCode }: {checkUpdateResponse?.Error?.Details}");
                }

                // availableVersion is null when the response carries no NewVersionInfo.
                return
                (
                    softwareTitle: productInformation.DisplayName,
                    current_SW_Version: productInformation.DisplayVersion,
                    availableVersion: checkUpdateResponse.NewVersionInfo?.DisplayVersion,
                    CanBeUpdated: checkUpdateResponse.CanBeUpdated
                );
            }
            finally
            {
                cts.Cancel();
            }
        }

        public async Task StartFirmwareUpdate(string lipFile = null, string pin = null)
        {
            var cts = new CancellationTokenSource();
            try
            {
                DirectoryInfo directoryInfo = null;

                if (!string.IsNullOrEmpty(lipFile))
                {
                    // For a lipFile "D:\images\pkg.lip" this gives
                    // "<temp>\FastReporter\FirmwareUpdate\pkg", so the same file name always maps
                    // to the same folder.
                    directoryInfo = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "FastReporter", "FirmwareUpdate", Path.GetFileNameWithoutExtension(lipFile)));
                    await ExtractImage(lipFile, directoryInfo);
                    BeginListeningForLocalFile(directoryInfo.FullName, cts);
                }
                else
                {
                    BeginListeningForServerFile(cts);

                }

                // Attached after the listener starts and before StartUpdate, and detached in
                // finally, so repeated calls do not stack handlers.
                firmwareUpdateClient.OnUpdateStateChanged += FirmwareUpdateClient_OnUpdateStateChanged;

                ErrorHandlingMessage result;
                // With neither argument the update comes from the server; a lipFile selects the
                // local folder and ignores pin; a pin alone is sent with a server update.
                if (string.IsNullOrEmpty(lipFile) && string.IsNullOrEmpty(pin))
                {
                    result = await firmwareUpdateClient.StartUpdate(UpdateTechnique.Unspecified, null, FileOrigin.UpdateServer, string.Empty);
                }
                else
                {
                    if (!string.IsNullOrEmpty(lipFile))
                    {
                        result = await firmwareUpdateClient.StartUpdate(UpdateTechnique.Unspecified, directoryInfo.FullName, FileOrigin.Local, string.Empty);
                    }
                    else
                    {
                        result = await firmwareUpdateClient.StartUpdate(UpdateTechnique.Unspecified, null, FileOrigin.UpdateServer, pin);
                    }
                }

                // A null result counts as a failure, the same as any error code other than NoError.
                if (result == null || result.ErrorCode != ErrorCode.NoError)
                {
                    throw new Exception($"[Error {result?.ErrorCode}: {result?.Details}");
                }

                directoryInfo = null;
            }
            finally
            {
                // Detaching and cancelling run on success and on failure alike.
                firmwareUpdateClient.OnUpdateStateChanged -= FirmwareUpdateClient_OnUpdateStateChanged;
                cts.Cancel();
            }

        }

        /// <summary>
        /// The ".Extracted" marker is written only after decompression completes, so an interrupted
        /// extraction leaves no marker and is done again next time.
        /// </summary>
        private async Task ExtractImage(string fileName, DirectoryInfo directoryInfo)
        {
            var extractedFile = new FileInfo(Path.Combine(directoryInfo.FullName, ".Extracted"));

            var fileInfo = new FileInfo(fileName);
            if (!extractedFile.Exists)
            {
                await DecompressLipFile(fileInfo, directoryInfo);
                // FileInfo.Create returns an open stream, which is disposed at once.
                extractedFile.Create().Dispose();
            }
        }

        /// <summary>
        /// Runs on the thread pool; an existing destination is deleted recursively, so each
        /// extraction starts from an empty folder.
        /// </summary>
        Task DecompressLipFile(FileInfo src, DirectoryInfo dest)
        {
            return Task.Run(() =>
            {
                if (src == null || !src.Exists)
                {
                    throw new FileNotFoundException("LipFile");
                }

                if (dest.Exists)
                {
                    dest.Delete(true);
                }

                dest.Create();

                string info = "Info";

                ExtractTarGz(src.FullName, dest.FullName, p => { info = $"{info}      Progress : {p}%"; });
            });

        }


        /// <summary>
        /// Reads the file through a gzip stream into a tar reader with UTF-8 entry names, and
        /// writes every entry under dstFolder.
        /// </summary>
        public static void ExtractTarGz(String srcTarFile, String dstFolder, Action<int> progressCallback)
        {
            long size;
            long extractedSize;
            using (var fileStream = File.OpenRead(srcTarFile))
            using (var inputStream = new GZipInputStream(fileStream))
            using (var tarArchive = TarArchive.CreateInputTarArchive(inputStream, System.Text.Encoding.UTF8))
            {
                // size is the length of the compressed file, while entry sizes are uncompressed:
                // for a 2,000,000-byte file with entries of 500,000 and 300,000 bytes, the
                // callback gets 25 and then 40.
                size = fileStream.Length;
                extractedSize = 0;
                tarArchive.ProgressMessageEvent += (sender, entry, s) =>
                {
                    // Directory entries carry no data, so only file bytes add to the running
                    // total.
                    if (entry.IsDirectory)
                    {
                        return;
                    }
                    extractedSize += entry.Size;
                    // The product 100 * extractedSize is computed in long before dividing, so
                    // partial progress is not truncated to zero.
                    progressCallback((int)(100 * extractedSize / size));
                };
                tarArchive.ExtractContents(dstFolder);
            }
        }
    }
}
