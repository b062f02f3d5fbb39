namespace Ralsanex.Catalog.Otdr.Services.TestFlow
{
    using System;
    using System.IO;
    using System.Linq;
    using Ralsanex.TestFlow.NG.Optical;

    /// <summary>
    /// The OTDR's TestFlow client: the tasks of the OTDR test type, opened with the OTDR module's serial number, and the
    /// OTDR files of a task's result, of which a snapshot can be kept apart from TestFlow.
    /// </summary>
    [CLSCompliant(false)]
    public class OtdrOpticalClientService : OpticalClientService, IOtdrOpticalClientService
    {
        private ResultFileCollection snapshotOfResultFiles = new ResultFileCollection();

        protected override string TestType
        {
            get { return "OTDR"; }
        }

        protected override string SerialNumber
        {
            get
            {
                InstrumentService instrumentService = Context.Get<InstrumentService>();
                return instrumentService != null ? instrumentService.SerialNumber : string.Empty;
            }
        }

        public Boolean OtdrFileExists(Result result)
        {
            ResultFile resultFile = GetFirstOtdrResultFile(result);
            return resultFile != null && File.Exists(resultFile.FilePath);
        }

        public ResultFile GetFirstOtdrResultFile(Result result)
        {
            return result.ResultFiles.FirstOrDefault(file => file.Type == ResultFileType.Otdr);
        }

        public void TakeSnapshotOfResultFiles(ResultFileCollection resultFilesToKeep)
        {
            snapshotOfResultFiles = new ResultFileCollection();
            foreach (ResultFile resultFile in resultFilesToKeep)
            {
                snapshotOfResultFiles.Add(new ResultFile { FilePath = resultFile.FilePath, Type = resultFile.Type });
            }
        }

        public ResultFileCollection GetSnapshotOfResultFiles()
        {
            return snapshotOfResultFiles;
        }
    }
}
