using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.Olm;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// The iOLM plug-in's Custom elements dialog (157) on an element that holds no icon, as Add leaves one when no icon is
    /// picked: it takes its type's default icon from the common application data's Dorlerex/FastReporter3/Custom Elements,
    /// where the start installs 010's src/Custom Elements (copied beside the tests), and lists it with its name in the
    /// grid's first column.
    /// </summary>
    public class OlmCustomElementTests
    {
        [Fact]
        public void AnElementWithoutIconIsListedWithItsTypesInstalledDefaultIcon()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Dorlerex", "FastReporter3", "Custom Elements");
            var installed = new List<string>();
            // The first folder of the path that the test makes, taken away after it with what it holds.
            string created = null;
            for (string directory = folder; !Directory.Exists(directory); directory = Path.GetDirectoryName(directory))
            {
                created = directory;
            }

            Directory.CreateDirectory(folder);
            try
            {
                foreach (string icon in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Custom Elements"), "*.png"))
                {
                    string target = Path.Combine(folder, Path.GetFileName(icon));
                    if (!File.Exists(target))
                    {
                        File.Copy(icon, target);
                        installed.Add(target);
                    }
                }

                var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
                plug.InitPlug();
                ITestFile file = null;
                Assert.Equal(LoadFileResult.LoadedSuccessfully, plug.FileServices.LoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"), MeasurementDirection.None, ref file));
                var measurement = (OlmMeasurement)file.Measurements.Single().MeasurementReaderObject;
                measurement.CustomElements.Add(new CustomElement { Name = "Patch", Type = LinkElementType.Connector });

                using (var dialog = new Ralsanex.FastReporter.OLMPlug.Classes.UI.CustomElements(file.Measurements.ToList()))
                {
                    var grid = dialog.Controls.Find("c1FlexGrid1", true).OfType<C1.Win.C1FlexGrid.C1FlexGrid>().Single();
                    // One row under the header, the name in the first column, where the dialog's edits and Delete read it.
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Equal("Patch", grid[1, 0]);
                    var icon = ((CustomElementDataCollection)grid.GetData(1, "IconData")).Find("Icon");
                    Assert.NotNull(icon);
                    Assert.NotEmpty(icon.Data);
                }
            }
            finally
            {
                installed.ForEach(File.Delete);
                if (created != null)
                {
                    Directory.Delete(created, true);
                }
            }
        }
    }
}
