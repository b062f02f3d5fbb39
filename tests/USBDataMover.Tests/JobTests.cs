using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using USBDataMover;
using USBDataMover.ConfirmFileReplace;
using USBDataMover.Copy;
using USBDataMover.Move;
using USBDataMover.Properties;
using USBDataMover.Service;
using Xunit;
using DataMoverPage = USBDataMover.USBDataMover;

namespace USBDataMover.Tests
{
    /// <summary>
    /// The jobs of USBDataMover, each through its own views and services in a host work context.
    /// </summary>
    public class JobTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "udm-tests-" + Guid.NewGuid().ToString("N"));
        private readonly MainApplication m_app = new MainApplication(new ApplicationInfo());
        private readonly ApplicationService m_service = new ApplicationService();
        private readonly CopyMoveService m_copyMove = new CopyMoveService();

        public JobTests()
        {
            Directory.CreateDirectory(m_root);
            Services.RegisterService(m_service, typeof(IApplicationService), USBDataMoverConstants.ServiceNames.ApplicationServiceName);
        }

        private IServices Services
        {
            get { return m_app.WorkContext.Services; }
        }

        public void Dispose()
        {
            m_app.Dispose();
            Directory.Delete(m_root, true);
        }

        private string MakeFile(string relative, int length)
        {
            string path = Path.Combine(m_root, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[length]);
            return path;
        }

        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out");
        }

        private T CreateView<T>() where T : NavigableZonePage, new()
        {
            T view = new T();
            ((IPage)view).SetWorkContext(m_app.WorkContext);
            IntPtr handle = view.Handle;
            view.OnCreateView(new ViewID(typeof(T), 1), null);
            return view;
        }

        private string AddDriveAndSource(double freeSpace)
        {
            string drive = Path.Combine(m_root, "drive");
            Directory.CreateDirectory(drive);
            m_service.AddRemovableMediaToList(drive + "\\", "(drive)", freeSpace);
            m_service.AddFolderToUserPreferenceList(new Folders(Path.Combine(m_root, "src", "Docs"), true));
            return drive;
        }

        /// <summary>
        /// Closes the message boxes the views show while the test pumps.
        /// </summary>
        private static System.Windows.Forms.Timer CloseDialogs()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    form.Close();
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void Copy_CopiesSelectedFoldersIntoANewFolderOnTheDrive_AndKeepsThem()
        {
            MakeFile("src/Docs/a.txt", 10);
            MakeFile("src/Docs/sub/b.txt", 20);
            MakeFile("src/Other/c.txt", 5);
            string drive = AddDriveAndSource(1e9);
            m_service.AddFolderToUserPreferenceList(new Folders(Path.Combine(m_root, "src", "Other"), false));
            Services.RegisterService(m_copyMove, typeof(ICopyMoveService), USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
            bool closed = false;
            m_copyMove.CancelCopy += delegate { closed = true; };

            CreateView<CopyView>();
            Pump(() => closed);

            string destination = Directory.GetDirectories(drive).Single();
            Assert.Equal(10, new FileInfo(Path.Combine(destination, "Docs", "a.txt")).Length);
            Assert.Equal(20, new FileInfo(Path.Combine(destination, "Docs", "sub", "b.txt")).Length);
            Assert.False(Directory.Exists(Path.Combine(destination, "Other")));
            Assert.True(File.Exists(Path.Combine(m_root, "src", "Docs", "a.txt")));
        }

        [Fact]
        public void Copy_WaitsForTheViewsWindow_WhichTheDialogMakesAfterCreatingTheView()
        {
            MakeFile("src/Docs/a.txt", 10);
            string drive = AddDriveAndSource(1e9);
            Services.RegisterService(m_copyMove, typeof(ICopyMoveService), USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
            bool closed = false;
            m_copyMove.CancelCopy += delegate { closed = true; };

            var view = new CopyView();
            ((IPage)view).SetWorkContext(m_app.WorkContext);
            view.OnCreateView(new ViewID(typeof(CopyView), 1), null);
            Thread.Sleep(500);
            IntPtr handle = view.Handle;
            Pump(() => closed);

            Assert.True(File.Exists(Path.Combine(Directory.GetDirectories(drive).Single(), "Docs", "a.txt")));
        }

        [Fact]
        public void Move_CopiesThenDeletesTheSourceFiles()
        {
            MakeFile("src/Docs/a.txt", 10);
            MakeFile("src/Docs/sub/b.txt", 20);
            string drive = AddDriveAndSource(1e9);
            Services.RegisterService(m_copyMove, typeof(ICopyMoveService), USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
            bool done = false;
            m_copyMove.CancelMove += delegate { done = true; };

            CreateView<MoveView>();
            Pump(() => done);

            string destination = Directory.GetDirectories(drive).Single();
            Assert.True(File.Exists(Path.Combine(destination, "Docs", "sub", "b.txt")));
            Assert.Empty(Directory.GetFiles(Path.Combine(m_root, "src", "Docs"), "*", SearchOption.AllDirectories));
            Assert.True(Directory.Exists(Path.Combine(m_root, "src", "Docs", "sub")));
        }

        [Fact]
        public void Move_RefusesWhenTheFoldersDoNotFitOnTheDrive()
        {
            MakeFile("src/Docs/a.txt", 1000);
            string drive = AddDriveAndSource(100);
            Services.RegisterService(m_copyMove, typeof(ICopyMoveService), USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
            bool done = false;
            m_copyMove.CancelMove += delegate { done = true; };

            using (CloseDialogs())
            {
                CreateView<MoveView>();
                Pump(() => done);
            }

            Assert.Empty(Directory.GetDirectories(drive));
            Assert.True(File.Exists(Path.Combine(m_root, "src", "Docs", "a.txt")));
        }

        [Fact]
        public void Move_AsksAgainBeforeReplacingAFileMetTwice_AndYesReplacesIt()
        {
            MakeFile("src/Docs/a.txt", 10);
            MakeFile("other/Docs/a.txt", 20);
            string drive = AddDriveAndSource(1e9);
            m_service.AddFolderToUserPreferenceList(new Folders(Path.Combine(m_root, "other", "Docs"), true));
            Services.RegisterService(m_copyMove, typeof(ICopyMoveService), USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
            // An answer left by an earlier run.
            m_copyMove.FileReplaceConfirm = USBDataMoverConstants.FileReplaceConfirmation.No;
            bool done = false;
            m_copyMove.CancelMove += delegate { done = true; };
            string prompt = null;
            var answer = new System.Windows.Forms.Timer { Interval = 200 };
            answer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (!(form is ConfirmFileReplaceWorkSpace))
                    {
                        form.Close();
                        continue;
                    }
                    prompt = form.Controls.Find("label1", true).Single().Text;
                    ((Button)form.Controls.Find("m_btYes", true).Single()).PerformClick();
                }
            };

            using (answer)
            {
                answer.Start();
                CreateView<MoveView>();
                Pump(() => done);
            }

            Assert.Contains(Path.DirectorySeparatorChar + "Docs already holds a file named a.txt", prompt);
            string destination = Directory.GetDirectories(drive).Single();
            Assert.Equal(20, new FileInfo(Path.Combine(destination, "Docs", "a.txt")).Length);
            Assert.Empty(Directory.GetFiles(Path.Combine(m_root, "other"), "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void ConfirmReplace_KeepsTheAnswerGiven_AndClosingWithoutAnswerCancels()
        {
            Services.RegisterService(m_copyMove, typeof(ICopyMoveService), USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
            var builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);

            var answered = new ConfirmFileReplaceWorkSpace(m_app.WorkContext, builder);
            answered.Show();
            m_copyMove.FileReplaceConfirm = USBDataMoverConstants.FileReplaceConfirmation.YesToAll;
            m_copyMove.Fire_ConfirmFileReplaceEvent();
            Assert.True(answered.IsDisposed || !answered.Visible);
            Assert.Equal(USBDataMoverConstants.FileReplaceConfirmation.YesToAll, m_copyMove.FileReplaceConfirm);

            var closed = new ConfirmFileReplaceWorkSpace(m_app.WorkContext, builder);
            closed.Show();
            closed.Close();
            Assert.Equal(USBDataMoverConstants.FileReplaceConfirmation.Cancel, m_copyMove.FileReplaceConfirm);
        }

        [Fact]
        public void UserPreferences_AreSavedWhenTheViewCloses_AndReadBackByTheNextOne()
        {
            string folder = Path.Combine(m_root, "kept");
            Directory.CreateDirectory(folder);
            DataMoverPage page = CreateView<DataMoverPage>();
            m_service.AddFolderToUserPreferenceList(new Folders(folder, false));

            page.DestroyView();
            Pump(() => Settings.Default.SourceFolders != null && Settings.Default.SourceFolders.Contains(folder));
            Thread.Sleep(500);
            Settings.Default.Reload();

            var next = new ApplicationService();
            Services.UnregisterService(USBDataMoverConstants.ServiceNames.ApplicationServiceName);
            Services.RegisterService(next, typeof(IApplicationService), USBDataMoverConstants.ServiceNames.ApplicationServiceName);
            CreateView<DataMoverPage>();
            Folders read = next.UserPreferenceFolderList.Single(f => f.FolderName == folder);
            Assert.False(read.IsSelected);
        }

        [Fact]
        public void DriveFolder_ArrivesWhenMade_AndIsRemovedWithIt()
        {
            // On a file system of its own (a tmpfs, which Mono lists among no drives), as a USB key is.
            string folder = Path.Combine("/dev/shm", "udm-usbkey-" + Guid.NewGuid().ToString("N"));
            var rows = (DataGridView)CreateView<DataMoverPage>().Controls.Find("m_destinationMedia", true).Single();
            // Set after the view is made: it reloads the settings (Settings.Upgrade) as it loads the preferences.
            Settings.Default["RemovableDriveFolder"] = folder;
            try
            {
                Directory.CreateDirectory(folder);
                Pump(() => m_service.RemovableMediaList.Any(m => m.RemovableMediaName == folder + "\\"));
                RemovableMedia media = m_service.RemovableMediaList.Single(m => m.RemovableMediaName == folder + "\\");
                Assert.Equal("(" + folder + ")", media.FormatedRemovableMediaName);
                var df = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("df", "-B1 --output=avail " + folder) { RedirectStandardOutput = true, UseShellExecute = false });
                double free = double.Parse(df.StandardOutput.ReadToEnd().Split('\n')[1]);
                Assert.InRange(media.AvailalbeFreeSpaceOnRemovableMedia, free - 1e6, free + 1e6);
                // Its row shows the name, with no empty editor over it.
                Assert.False(rows.IsCurrentCellInEditMode);

                Directory.Delete(folder);
                Pump(() => m_service.RemovableMediaList.Count == 0);
            }
            finally
            {
                Settings.Default["RemovableDriveFolder"] = string.Empty;
                if (Directory.Exists(folder))
                    Directory.Delete(folder);
            }
        }
    }
}
