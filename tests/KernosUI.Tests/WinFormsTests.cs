using System.Linq;
using System.Windows.Forms;
using Ralsanex.Kernos.AppModel;
using Ralsanex.Kernos.UI.WinForms;
using Ralsanex.Selnerix.UI.WinForms;
using Xunit;

namespace KernosUI.Tests
{
    public class WinFormsTests
    {
        [Fact]
        public void MessageBoxShowsTheButtonsOfItsSetAndReportsTheOneClicked()
        {
            string[] shown = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                var box = Application.OpenForms.OfType<MsgBox>().FirstOrDefault();
                if (box == null)
                    return;
                timer.Stop();
                var buttons = box.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Button>()).ToList();
                shown = buttons.Select(b => b.Text).ToArray();
                buttons.Single(b => b.Text == "No").PerformClick();
            };
            timer.Start();

            MsgBoxResult result = MsgBox.Show(null, "Replace the file?", "Copy", WindowButtons.YesNo, WindowIcon.Question);

            Assert.Equal(new[] { "Yes", "No" }, shown);
            Assert.Equal(WindowResult.No, result.WindowResult);
            Assert.False(result.DontShowAgain);
        }

        [Fact]
        public void AMessageKeepsTheBlankLineBetweenItsParagraphs()
        {
            string text = "Copy done.\n\nRemove the USB key.";
            using (var bitmap = new System.Drawing.Bitmap(10, 10))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            using (var font = new System.Drawing.Font("Tahoma", 9F))
            {
                GraphicHelper.MeasureAndFormatString(graphics, ref text, font, 400, 5);
            }
            Assert.Equal("Copy done.\n\nRemove the USB key.", text);
        }

        [Fact]
        public void DialogResultsAndWindowResultsConvertByName()
        {
            Assert.Equal(WindowResult.Retry, DialogResult.Retry.ToWindowResult());
            Assert.Equal(DialogResult.OK, WindowResult.OK.ToDialogResult());
            Assert.Equal(WindowResult.None, DialogResult.None.ToWindowResult());
        }

        [Fact]
        public void RemovingTabsKeepsTheSameTabSelectedOrFallsBackToTheFirst()
        {
            using (var bar = new TabBar())
            {
                var tabs = new[] { new TabItem { Text = "A" }, new TabItem { Text = "B" }, new TabItem { Text = "C" } };
                foreach (var tab in tabs)
                    bar.Items.Add(tab);
                Assert.Equal(0, bar.SelectedIndex);
                Assert.Same(bar, tabs[1].Parent);

                bar.SelectedIndex = 2;
                bar.Items.Remove(tabs[0]);
                Assert.Same(tabs[2], bar.SelectedItem);
                Assert.Null(tabs[0].Parent);

                bar.Items.Remove(tabs[2]);
                Assert.Same(tabs[1], bar.SelectedItem);

                var last = new TabItem { Text = "D" };
                bar.Items.Add(last);
                int changes = 0;
                bar.SelectedIndexChanged += (sender, e) => changes++;
                bar.Items.Remove(tabs[1]);
                Assert.Equal(1, changes);
                Assert.Equal(TabBar.LeftMargin, last.Left);
            }
        }

        [Fact]
        public void AModalProgressViewHiddenAsItLoadsReturns()
        {
            var view = new TestFlowProgressView();
            view.ViewLoaded += (sender, e) => view.HideView();
            Assert.True(System.Threading.Tasks.Task.Run(() => view.ShowView(null, true)).Wait(5000));
        }

        private class PressedCheckBox : XCheckBox
        {
            public void PressMouse() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0)); }
            public void PressKey(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
            public void ReleaseKey(Keys key) { OnKeyUp(new KeyEventArgs(key)); }
        }

        [Fact]
        public void OnlyTheSpaceKeyReleaseTogglesACheckBox()
        {
            using (var box = new PressedCheckBox())
            {
                // A modifier let go while the mouse button is still down.
                box.PressMouse();
                box.ReleaseKey(Keys.ShiftKey);
                Assert.False(box.Checked);

                box.PressKey(Keys.Space);
                box.ReleaseKey(Keys.Space);
                Assert.True(box.Checked);
            }
        }
    }
}
