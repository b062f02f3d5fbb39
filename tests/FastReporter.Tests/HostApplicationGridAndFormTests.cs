using System;
using System.Reflection;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 010's measurements grid moving the selected rows together (Ctrl+G) and the Auto Documentation form opening on
    /// its saved fibre ID suffix.
    /// </summary>
    public class HostApplicationGridAndFormTests
    {
        // Ctrl+G on a grid whose "Order" column is not the last: the selected rows' values move up together and the
        // Order column keeps its values in place.
        [Fact]
        public void MovingSelectedRowsTogetherKeepsEachValueInItsColumn()
        {
            using (var grid = new ExtendedGrid())
            {
                grid.Cols.Count = 3;
                grid.Cols[1].Name = "Order";
                grid.Cols[2].Name = "Name";
                grid.Rows.Count = 4;
                string[] names = { "a", "b", "c" };
                for (int row = 1; row < 4; row++)
                {
                    grid[row, 1] = row;
                    grid[row, 2] = names[row - 1];
                }
                grid.Rows[1].Selected = true;
                grid.Rows[3].Selected = true;

                grid.MoveSelectedDataClose();

                Assert.Equal(new object[] { "a", "c", "b" }, new[] { grid[1, 2], grid[2, 2], grid[3, 2] });
                Assert.Equal(new object[] { 1, 2, 3 }, new[] { grid[1, 1], grid[2, 1], grid[3, 1] });
            }
        }

        // A suffix saved from the masked box with a blank position ("1 3") opens the form, the blank read as a zero.
        [Fact]
        public void AutoDocumentationOpensOnASavedSuffixWithABlank()
        {
            var settings = Ralsanex.FastReporter.HostApplication.Properties.Settings.Default;
            string saved = settings.FiberIDSuffix;
            settings.FiberIDSuffix = "1 3";
            try
            {
                // Made as the dialog layout test makes it, on the host's registry as its start leaves it.
                HostServices.Create();
                var dialogs = typeof(ReporterDialogLayoutTests);
                var make = (Func<Control>)Delegate.CreateDelegate(typeof(Func<Control>), dialogs.GetMethod("AutoDocumentation", BindingFlags.Static | BindingFlags.NonPublic));
                using (var form = (Form)dialogs.GetMethod("Host", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { make }))
                {
                    Assert.Equal(103, form.GetType().GetField("suffix", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                }
            }
            finally
            {
                settings.FiberIDSuffix = saved;
            }
        }
    }
}
