using System;
using System.IO;
using System.Linq;
using System.Data;
using Moq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.Otdr;
using Xunit;
using Xunit.Abstractions;

namespace FastReporter.Tests
{
    public class DebugTmp
    {
        private readonly ITestOutputHelper o;
        public DebugTmp(ITestOutputHelper o) { this.o = o; }
        void Dump(DataTable t) { if (t == null) { o.WriteLine("null"); return; } o.WriteLine("== " + t.TableName + " " + t.Rows.Count); o.WriteLine(string.Join(";", t.Columns.Cast<DataColumn>().Select(c => c.ColumnName))); foreach (DataRow r in t.Rows) o.WriteLine(string.Join(";", r.ItemArray.Select(x => x is Array ? "arr" : Convert.ToString(x)))); }
        [Fact]
        public void Dbg()
        {
            var services = HostServices.Create();
            services.AddService(new Mock<IFilesSelectionService>().Object);
            services.AddService(new Mock<IMeasurementSelectionService>().Object);
            services.AddService(new Mock<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IMeasurementManagementModel>().Object);
            var host = new OtdrPlugServices { FastReporterHaServiceProvider = services };
            host.InitPlug();
            ITestFile file = null;
            Assert.Equal(LoadFileResult.LoadedSuccessfully, host.FileServices.LoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.mbd"), MeasurementDirection.Unknown, ref file));
            foreach (var m in file.Measurements) { o.WriteLine(m.MeasurementType + " " + m.Direction + " " + m.MeasurementWindowInfo.MeasurementId.Value); foreach (string k in new[]{"Measurement Sections Table","Measurement Events Table","Bidirectional Measurement Sections Table"}) { try { Dump((DataTable)m.MeasurementResultData[k]); } catch (Exception e) { o.WriteLine(k + " " + e.GetType().Name); } } }
            var selected = file.Measurements.ToList();
            BidirCreationService.SetSelectedMeasurements(selected);
            var table = new Ralsanex.FastReporter.OtdrPlug.Classes.Events.EventTable(selected, false);
            Dump(table.DtSections);
            Dump(table.DtEvents);
            Dump(table); Assert.True(false);
        }
    }
}
