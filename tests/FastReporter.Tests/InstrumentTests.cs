using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Com.Dorlerex.Zeroconf;
using Dorlerex.Automation;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Instrument.Classes;
using Ralsanex.FastReporter.Instrument.Classes.PushJob;
using Ralsanex.FastReporter.Instrument.Model;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 166: offline jobs made from a CSV template and from a cloud job (push job), and the job list of the results a
    /// test unit holds (download results), from a unit played in process over gRPC.
    /// </summary>
    public class InstrumentTests
    {
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fr-instrument-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void CsvTemplateMakesOneOfflineJobPerNamedRowWithATestPointPerTestType()
        {
            string folder = NewFolder();
            string csv = Path.Combine(folder, "template.csv");
            File.WriteAllLines(csv, new[]
            {
                "name,customerName,testPointName,identifier_Cable,testType_01,testType_02",
                "Feeder 12,ACME,P1,C1,OPM,OPM|LS",
                ",,P2,C2,OPM,",
                "Feeder 13,ACME,P1,C9,OPM,"
            });
            string jobs = Path.Combine(folder, "jobs");

            var created = OfflineJobsManager.ImportJobFromCsvTemplate(csv, jobs, out var errors, _ => false);

            Assert.Empty(errors);
            Assert.Equal(new[] { "Feeder 12", "Feeder 13" }, created.Select(job => job.JobName));
            Assert.Equal(new[] { 3, 1 }, created.Select(job => job.TestPoints));
            var reloaded = OfflineJobsManager.LoadJobDefinitions(jobs);
            Assert.Equal(2, reloaded.Count);
            // The second test type of P1 has a subtype, so the Feeder 12 job is not a plain OPM job for a PXM unit.
            Assert.False(reloaded.Single(job => job.JobName == "Feeder 12").ValidateSubType("OPM", ""));
            Assert.True(reloaded.Single(job => job.JobName == "Feeder 13").ValidateSubType("OPM", ""));
        }

        [Fact]
        public void AJobImportedIntoThePushJobFolderIsListedWhenTheDialogLoadsItsJobsAgain()
        {
            string jobs = (string)typeof(Ralsanex.FastReporter.Instrument.UI.PushOfflineJob.PushJob)
                .GetField("OFFLINE_JOBS_DEFINITION_PATH", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string csv = Path.Combine(NewFolder(), "template.csv");
            string name = "Feeder " + Guid.NewGuid().ToString("N");
            File.WriteAllLines(csv, new[] { "name,customerName,testPointName,identifier_Cable,testType_01", name + ",ACME,P1,C9,OPM" });

            var created = OfflineJobsManager.ImportJobFromCsvTemplate(csv, jobs, out _, _ => false);
            try
            {
                Assert.Contains(OfflineJobsManager.LoadJobDefinitions(jobs), job => job.JobName == name);
            }
            finally
            {
                created.ForEach(job => File.Delete(job.JobFilePath));
            }
        }

        [Fact]
        public void TheDeleteIconOfASortedJobListDeletesTheJobOfItsRow()
        {
            string jobs = (string)typeof(Ralsanex.FastReporter.Instrument.UI.PushOfflineJob.PushJob)
                .GetField("OFFLINE_JOBS_DEFINITION_PATH", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string csv = Path.Combine(NewFolder(), "template.csv");
            string id = Guid.NewGuid().ToString("N");
            File.WriteAllLines(csv, new[] { "name,customerName,testPointName,identifier_Cable,testType_01", "A " + id + ",ACME,P1,C1,OPM", "B " + id + ",ACME,P1,C1,OPM" });
            var created = OfflineJobsManager.ImportJobFromCsvTemplate(csv, jobs, out _, _ => false);
            try
            {
                using (var dialog = new Ralsanex.FastReporter.Instrument.UI.PushOfflineJob.PushJob(new DriveInfo("/"), null))
                {
                    dialog.Show();
                    var grid = dialog.Controls.OfType<C1.Win.C1FlexGrid.C1FlexGrid>().Single();
                    var listed = (List<OfflineJobDefinition>)dialog.GetType().GetField("offlineJobDefinitions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    // The grid is sorted by name so that its first row shows another job than the list's first.
                    grid.Sort(C1.Win.C1FlexGrid.SortFlags.Descending, 1);
                    if ((string)grid[1, 1] == listed[0].JobName)
                        grid.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending, 1);
                    string shown = (string)grid[1, 1];
                    var cell = grid.GetCellRect(1, 3);

                    dialog.GetType().GetMethod("GrdJobList_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(dialog, new object[] { grid, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0) });

                    Assert.DoesNotContain(listed, job => job.JobName == shown);
                    Assert.All(created, job => Assert.Equal(job.JobName != shown, File.Exists(job.JobFilePath)));
                }
            }
            finally
            {
                created.ForEach(job => File.Delete(job.JobFilePath));
            }
        }

        [Fact]
        public void CloudJobIteratorsExpandIntoNamedTestPointsAndAnExistingJobIsKeptUnlessReplaced()
        {
            string folder = NewFolder();
            string cloudJob = Path.Combine(folder, "cloud.json");
            File.WriteAllText(cloudJob, @"{
  ""Name"": ""Building A"",
  ""CustomProperties"": { ""c1"": { ""Schema"": { ""Title"": ""customerName"" }, ""Value"": ""ACME"" } },
  ""TestsDefinition"": {
    ""TestTypeSets"": [ { ""TestTypeSetId"": ""s1"", ""TestTypes"": [ { ""Type"": ""OPM"", ""SubType"": """" } ] } ],
    ""TestPointsDefinition"": { ""JsonDefinition"": { ""Iterators"": [
      { ""Name"": ""rack"", ""Start"": ""A"", ""End"": ""B"", ""Children"": [
        { ""Iterator"": { ""Name"": ""port"", ""Start"": ""01"", ""End"": ""03"", ""Children"": [
          { ""TestPoint"": { ""Name"": ""R[rack]-P[port]"", ""TestTypeSetId"": ""s1"", ""Identifiers"": { ""Rack"": ""[rack]"" } } } ] } } ] } ] } }
  }
}");
            string jobs = Path.Combine(folder, "jobs");

            var job = OfflineJobsManager.ImportJobDefinition(cloudJob, jobs, out string error, _ => false);

            Assert.Equal(string.Empty, error);
            Assert.Equal(6, job.TestPoints);
            var written = JobDefinitionIoOperation.ReadTestUnitJobDefinition(job.JobFilePath);
            Assert.True(written.ValidateType("OPM"));
            string json = File.ReadAllText(job.JobFilePath);
            Assert.Contains("RA-P01", json);
            Assert.Contains("RB-P03", json);
            Assert.Contains("\"customerName\": \"ACME\"".Replace(" ", ""), json.Replace(" ", ""));

            Assert.Null(OfflineJobsManager.ImportJobDefinition(cloudJob, jobs, out error, _ => false));
            Assert.Equal("JobExists", error);
        }

        private sealed class Unit : Result.ResultBase
        {
            private static SummaryObject Summary(string id, string job, string test) =>
                new SummaryObject { Id = id, Name = "Trace", TestId = test, JobId = job, JobName = job == "" ? "" : "Feeder " + job };

            private static ResultDetailsReply Details(string id, int minute, bool attachment = true) => new ResultDetailsReply
            {
                Identifier = id, HasBrief = true, HasAttachment = attachment, BriefFilename = id + ".json", AttachmentFilename = id + ".sor",
                DateTime = Timestamp.FromDateTime(new DateTime(2026, 1, 2, 3, minute, 0, DateTimeKind.Utc))
            };

            public override Task<ResultSummaryListObjectReply> GetResultSummariesByIndexRange(IndexRangeRequest request, ServerCallContext context) =>
                Task.FromResult(new ResultSummaryListObjectReply { Values = { Summary("r1", "12", "t1"), Summary("r2", "12", "t1"), Summary("r3", "12", "t2"), Summary("r4", "", "t9"), Summary("r5", "13", "t1") } });

            public override Task<ResultDetailsListReply> GetResultDetailsListByIndexRange(IndexRangeRequest request, ServerCallContext context) =>
                Task.FromResult(new ResultDetailsListReply { ResultDetails = { Details("r1", 10), Details("r2", 20), Details("r3", 5), Details("r4", 1), Details("r5", 1, attachment: false) } });
        }

        [Fact]
        public async Task ResultsOfAUnitAreListedByJobWithTheNewestResultOfEachTestPoint()
        {
            var server = new Server { Services = { Result.BindService(new Unit()) }, Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) } };
            server.Start();
            try
            {
                var host = new AutomationHostWrapper(new Host
                {
                    Name = "Unit", IpAddresses = new List<string> { "127.0.0.1" },
                    Services = new List<Service> { new AutomationServiceWrapper(server.Ports.First().BoundPort) { Results = true }.Service }
                });
                using (var operations = new ResultOperations(host))
                {
                    var jobs = await operations.GetJobInformationAsync(false, TimeFormat.LocalTime);

                    // r5 has no attachment, so job 13 is not listed; r4 has no job and goes under the default job.
                    Assert.Equal(new[] { "12", "Default" }, jobs.Select(job => job.JobId));
                    var feeder = jobs[0];
                    Assert.Equal("Feeder 12", feeder.JobName);
                    Assert.Equal(2, feeder.ResultCount);
                    Assert.Equal("r2", feeder.TestPoints.Single(tp => tp.TestId == "t1").ResultId);
                    Assert.Equal(new DateTime(2026, 1, 2, 3, 20, 0, DateTimeKind.Utc), feeder.DateModified);
                }
            }
            finally
            {
                server.ShutdownAsync().Wait();
            }
        }

        private sealed class Standards : StandardsAndThresholds.StandardsAndThresholdsBase
        {
            private readonly Dictionary<string, string> standards = new Dictionary<string, string>();

            public override Task<Identifier> AddStandard(JsonItem request, ServerCallContext context)
            {
                string id = Newtonsoft.Json.Linq.JObject.Parse(request.Json).Value<string>("name");
                standards[id] = request.Json;
                return Task.FromResult(new Identifier { Id = id });
            }

            public override Task<IdList> GetStandardList(Empty request, ServerCallContext context) => Task.FromResult(new IdList { Identifiers = { standards.Keys } });

            public override Task<JsonItem> GetStandardById(Identifier request, ServerCallContext context) => Task.FromResult(new JsonItem { Json = standards[request.Id] });
        }

        [Fact]
        public async Task PassFailCriteriaUploadedToAUnitAreListedAndDownloadedAsTheyWere()
        {
            var server = new Server { Services = { StandardsAndThresholds.BindService(new Standards()) }, Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) } };
            server.Start();
            string file = Path.Combine(NewFolder(), "tia.json");
            try
            {
                var host = new AutomationHostWrapper(new Host
                {
                    Name = "Unit", IpAddresses = new List<string> { "127.0.0.1" },
                    Services = new List<Service> { new AutomationServiceWrapper(server.Ports.First().BoundPort) { Standards = true }.Service }
                });
                using (var operations = new PassFailCriteriaOperations(host))
                {
                    const string criteria = "{\"name\":\"TIA-568\",\"maxLoss\":0.75}";
                    await operations.UploadPassFailCriteria(criteria);

                    var listed = Assert.Single(await operations.GetPassFailCriteriaLis());
                    Assert.Equal("TIA-568", listed.Name);
                    await operations.DownloadPassFailCriteria(listed, file);
                    Assert.Equal(criteria, File.ReadAllText(file));
                }
            }
            finally
            {
                server.ShutdownAsync().Wait();
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        private sealed class Packages : Result.ResultBase
        {
            public override Task<SupportPackageList> GetSupportPackageList(Empty request, ServerCallContext context) =>
                Task.FromResult(new SupportPackageList { Descriptors = { new SupportPackageDescriptor { Identifier = "p1", Filename = "FTB-1_support.zip" } } });
        }

        [Fact]
        public void ASupportPackageTickedInTheDialogIsTheOneItDownloads()
        {
            var server = new Server { Services = { Result.BindService(new Packages()) }, Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) } };
            server.Start();
            // The dialog's Load goes on after its await on the thread pool: Mono's form context would post it to the thread
            // of an earlier test's window, which no longer pumps messages.
            var context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            try
            {
                var host = new AutomationHostWrapper(new Host
                {
                    Name = "Unit", IpAddresses = new List<string> { "127.0.0.1" },
                    Services = new List<Service> { new AutomationServiceWrapper(server.Ports.First().BoundPort) { Results = true }.Service }
                });
                using (var dialog = new Ralsanex.FastReporter.Instrument.UI.SupportPackagesDownload(host, null))
                {
                    dialog.Show();
                    var grid = dialog.Controls.OfType<C1.Win.C1FlexGrid.C1FlexGrid>().Single();
                    for (int i = 0; i < 400 && grid.Rows.Count < 2; i++)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }

                    Assert.Equal(2, grid.Rows.Count);
                    // As a click on the row's check box: the grid keeps the tick and raises AfterEdit.
                    grid.SetData(1, grid.Cols.Fixed, true);
                    var afterEdit = (C1.Win.C1FlexGrid.RowColEventHandler)typeof(C1.Win.C1FlexGrid.C1FlexGridBase)
                        .GetField("AfterEdit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(grid);
                    afterEdit(grid, new C1.Win.C1FlexGrid.RowColEventArgs(1, grid.Cols.Fixed));

                    var packages = (List<SupportPackage>)dialog.GetType().GetField("supportPackages", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
                    Assert.True(Assert.Single(packages).Selected);
                }
            }
            finally
            {
                System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = true;
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                server.ShutdownAsync().Wait();
            }
        }

        private sealed class Firmware : FirmwareUpdate.FirmwareUpdateBase
        {
            private readonly string package;

            public Firmware(string package) => this.package = package;

            public override Task<ProductInformation> GetProductInformation(Empty request, ServerCallContext context) =>
                Task.FromResult(new ProductInformation { DisplayName = "FTB-1", DisplayVersion = "1.2" });

            public override Task<CheckUpdateResponse> CheckUpdate(UpdateParams request, ServerCallContext context) => Task.FromResult(package == null
                ? new CheckUpdateResponse { Error = new ErrorHandlingMessage { ErrorCode = ErrorCode.UnitUpdateServerNotFound } }
                : new CheckUpdateResponse { Error = new ErrorHandlingMessage(), NewVersionInfo = new Dorlerex.Automation.VersionInfo { DisplayVersion = package }, CanBeUpdated = new Version(package) > new Version("1.2") });
        }

        [Fact]
        public async Task AUnitOffersItsNewerFirmwareAndAnUpdateServerErrorIsRaised()
        {
            async Task<(string, string, string, bool)> Check(string package)
            {
                var server = new Server { Services = { FirmwareUpdate.BindService(new Firmware(package)) }, Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) } };
                server.Start();
                try
                {
                    var host = new AutomationHostWrapper(new Host
                    {
                        Name = "Unit", IpAddresses = new List<string> { "127.0.0.1" },
                        Services = new List<Service> { new AutomationServiceWrapper(server.Ports.First().BoundPort) { FirmwareUpdate = true }.Service }
                    });
                    using (var operations = new FirmwareUpdateOperations(host))
                        return await operations.GetFirmwareUpdateInformation(default);
                }
                finally
                {
                    server.KillAsync().Wait();
                }
            }

            Assert.Equal(("FTB-1", "1.2", "1.3", true), await Check("1.3"));
            Assert.Contains("UnitUpdateServerNotFound", (await Assert.ThrowsAsync<Exception>(() => Check(null))).Message);
        }

        [Fact]
        public void ADownloadedJobOpensItsFipResultThroughTheProbePlugIn()
        {
            // The folders the download writes: <job>/<test>-<result name>/<result id>/<brief>, beside <job>.localjob.
            string folder = NewFolder();
            var point = new Ralsanex.FastReporter.ContractLayer.Classes.TestPointInformation { TestId = "T1", ResultName = "connector", ResultId = "r1", BriefFileName = "connector.json", AttachFileName = "connector.json.gz" };
            var host = new CdPmdTests.Host();
            host.AddService(new Ralsanex.FastReporter.ProductManagement.FeatureController());
            host.AddService(Ralsanex.FastReporter.Common.Properties.Resources.ResourceManager);
            ((CdPmdTests.Host.Service)System.Runtime.Remoting.RemotingServices.GetRealProxy(host.GetService<Ralsanex.FastReporter.ContractLayer.Interfaces.IResultWindowServices>())).Results["GetTabPage"] = null;
            var plug = new Ralsanex.FastReporter.ProbePlug.Classes.PlugServices { FastReporterHaServiceProvider = host };
            plug.InitPlug();
            var fip = new Com.Dorlerex.Models.Core.OpticalMeasurement
            {
                Hardware = new Com.Dorlerex.Models.Core.Hardware(),
                Measurement = new Com.Dorlerex.Models.Fip.FipMeasurement
                {
                    Fibers = new[] { new Com.Dorlerex.Models.Fip.Fiber { FiberNumber = 1, Result = new Com.Dorlerex.Models.Fip.Result { InspectionVerdict = Com.Dorlerex.Models.Core.Verdict.Pass } } },
                    TestConfiguration = Com.Dorlerex.Models.Fip.TestConfigurationBuilder.Build(
                        new Com.Dorlerex.Models.Fip.TestSetup { ExpectedConnector = new Com.Dorlerex.Models.Core.CableAssembly { Connectors = new[] { new Com.Dorlerex.Models.Core.Connector { RowLayouts = new[] { "1" } } } } },
                        new Com.Dorlerex.Models.Fip.FipThresholdSet { Name = "Grade A", StandardName = "IEC" }),
                },
            };
            string result = Path.Combine(folder, "J1", "T1-connector", "r1");
            Directory.CreateDirectory(result);
            File.WriteAllText(Path.Combine(result, "connector.json"), System.Text.Json.JsonSerializer.Serialize(fip, Com.Dorlerex.Models.Helpers.SerializationHelper.CreateJsonSerializerOptions()));
            string job = Path.Combine(folder, "J1", "J1.localjob");
            Task.Run(() => LocalJobManager.WriteLocalJobFileAsync(job, new Ralsanex.FastReporter.ContractLayer.Classes.LocalJobInformation { JobId = "J1", JobName = "Feeder 12", TestPoints = new List<Ralsanex.FastReporter.ContractLayer.Classes.TestPointInformation> { point } })).Wait();

            var opened = global::FastReporter.BL.FileManager.FileOperations.LoadLocalJobFile(job, LocalJobManager.LoadLocalJobFile(job),
                new List<Ralsanex.FastReporter.ContractLayer.IPlugService> { plug }, new System.Threading.CancellationTokenSource());

            Assert.Equal("Feeder 12", Assert.IsAssignableFrom<Ralsanex.FastReporter.ContractLayer.Classes.BaseLocalJobFile>(opened).JobName);
            Assert.Equal("FIP", opened.Measurements.Single().MeasurementType);
        }
    }
}
