using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Moq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.Dialogs;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool;
using Ralsanex.FastReporter.HostApplication.UI.Dialogs;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 010's host jobs that run without a window: the duplicates tool's search, the JSON export's dialog filter, the
    /// find and replace form's and the job validation template's layout, the template lists' first click.
    /// </summary>
    public class HostApplicationJobsTests
    {
        // Measurements with the same identifiers are duplicates; one with other identifiers is not.
        [Fact]
        public void MeasurementsWithTheSameIdentifiersAreDuplicates()
        {
            IMeasurement Measurement(string identifiers)
            {
                var ids = new FieldCollection { new Field(MeasurementField.Identifiers, (object)identifiers) };
                var measurement = new Mock<IMeasurement>();
                measurement.Setup(m => m.MeasurementWindowInfo).Returns(new MeasurementWindowInfo(null, null, null, null, new FieldCollection(), null, null, ids));
                return measurement.Object;
            }

            var first = Measurement("Cable 1 / Fiber 7");
            var second = Measurement("Cable 1 / Fiber 7");
            var other = Measurement("Cable 1 / Fiber 8");

            var duplicates = new DuplicatedMeasurementsFinder().SearchDuplicatedMeasurements(new List<IMeasurement> { first, other, second });

            Assert.Equal(new[] { first, second }, duplicates);
        }

        // Export to JSON hands this filter to its save dialog, which throws on anything but "description|pattern" pairs.
        [Fact]
        public void JsonExportFilterIsADescriptionAndAPattern()
        {
            var parts = Ralsanex.FastReporter.HostApplication.Properties.Resources.JsonFilter.Split('|');

            Assert.Equal(new[] { "JSON files (*.json)", "*.json" }, parts);
        }

        // The find and replace form takes every position from its resources: without them all fields sit at 0,0.
        [Fact]
        public void FindAndReplaceFieldsAndButtonsHaveTheirOwnPlaces()
        {
            var resources = new ComponentResourceManager(typeof(InformationFinderForm));
            var names = new[] { "cmbBoxFindIn", "txtBoxFindWhat", "txtBoxReplaceWith", "btnFindNext", "btnFindAll", "btnReplace", "btnReplaceAll", "btnClose" };

            var places = new HashSet<object>();
            foreach (var name in names) Assert.True(places.Add(resources.GetObject(name + ".Location")), name);
            Assert.DoesNotContain(null, places);
        }

        // The job validation template's general and identification tabs lay their fields out in item panels that take
        // their room from the resources: a panel without a size has none and shows none of its fields.
        [Fact]
        public void JobValidationTemplatePanelsHaveRoomForTheirFields()
        {
            var resources = new ComponentResourceManager(typeof(JobValidatorForm));

            foreach (var name in new[] { "itemPanel2", "itemPanel3", "itemPanel5", "itemPanel1", "itemPanel8", "itemPanel9" })
            {
                var size = (Size)resources.GetObject(name + ".Size");
                Assert.True(size.Width > 0 && size.Height > 0, name);
            }
        }

        // The measurements window, ticked back into the right dock, fills it: its filter above, its grid in the rest.
        [Fact]
        public void MeasurementsWindowFillsItsDock()
        {
            var resources = new ComponentResourceManager(typeof(MeasurementsWindow));

            Assert.Equal(DockStyle.Fill, resources.GetObject("measurementWindowSplitContainer.Dock"));
            Assert.Equal(DockStyle.Fill, resources.GetObject("grdMeasurements.Dock"));
        }

        // The template lists (Select, Export, Delete) are extended grids: a first click on a row, before any drag was
        // armed, arms one at that cell instead of failing.
        [Fact]
        public void FirstClickOnATemplateListArmsADragAtTheCell()
        {
            using (var grid = new ExtendedGrid())
            {
                grid.Rows.Count = 3;
                var press = typeof(ExtendedGrid).GetMethod("HandleMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);

                press.Invoke(grid, new object[] { grid, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

                var armed = (C1.Win.C1FlexGrid.CellRange)typeof(ExtendedGrid).GetField("DragRange", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
                Assert.Equal(grid.HitTest(5, 5).Row, armed.r1);
            }
        }
    }
}
