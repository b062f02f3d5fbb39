using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Dorlerex.Zeroconf;
using Ralsanex.FastReporter.Instrument.Model;

namespace Ralsanex.FastReporter.Instrument.Classes
{
    /// <summary>
    /// Finds the instruments that announce the automation service on the network (Zeroconf), and the power meter
    /// (PXM) units plugged in as removable drives.
    /// </summary>
    internal static class DetectionOperations
    {
        private static readonly TimeSpan ScanTime = TimeSpan.FromSeconds(3);

        public static async Task<List<AutomationHostWrapper>> DetectConnectedInstrumentsAsync()
        {
            IList<Host> hosts = await DetectionService.Detect(AutomationServiceWrapper.SERVICE_QUERY, ScanTime);
            return hosts.Where(host => AutomationServiceWrapper.TryGetAutomationService(host, out _))
                        .Select(host => new AutomationHostWrapper(host))
                        .ToList();
        }

        /// <summary>
        /// The ready removable drives whose volume label names a PXM unit; with <paramref name="scanAnyUsb"/> every
        /// ready removable drive.
        /// </summary>
        public static List<DriveInfo> GetPxmDrives(bool scanAnyUsb)
        {
            return DriveInfo.GetDrives()
                            .Where(drive => IsRemovable(drive) && drive.IsReady &&
                                            (scanAnyUsb || VolumeLabel(drive).StartsWith("PXM", StringComparison.OrdinalIgnoreCase)))
                            .ToList();
        }

        // Under Mono on Linux every mounted volume is a fixed drive whose label is its mount point; a removable drive is
        // mounted under /media or /run/media, in a folder named after its volume label.
        private static bool IsRemovable(DriveInfo drive) => drive.DriveType == DriveType.Removable ||
            (Path.DirectorySeparatorChar == '/' && (drive.Name.StartsWith("/media/") || drive.Name.StartsWith("/run/media/")));

        private static string VolumeLabel(DriveInfo drive) => Path.DirectorySeparatorChar == '/'
            ? Path.GetFileName(drive.Name.TrimEnd('/'))
            : drive.VolumeLabel ?? string.Empty;
    }
}
