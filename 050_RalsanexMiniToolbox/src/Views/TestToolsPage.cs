/*
 * Finds program shortcuts in the common Start-menu Programs folder, shows them as a grid of icon
 * buttons with captions, and launches the program behind a button when it is activated.
 * BuildListTestTools gathers the shortcut files, reads each one's icon through shell calls, and
 * pairs a new PushDownButton and XLabel with the file's FileInfo. ShowTestToolsList disposes the
 * previous controls, calls BuildListTestTools and lays the entries out in rows of gradient strips,
 * with a caption panel under each row. The constructor and every resize run this rebuild, so
 * listTestTools and panel1's children are replaced together. Mouse-up or Return key-up on a
 * checked button calls StartProgram, which finds the entry by button name and starts it through
 * the shared Launcher.
 */
namespace Ralsanex.MiniToolbox.Views
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using Ralsanex.EepromSections;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Platform.ApplicationLauncher;
    using Ralsanex.Kernos.Platform.Detection;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.Windows.Controls;
    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

    #endregion

    /// <summary>
    /// TestToolsPage holds the TestTools launcher page.
    /// </summary>
    public partial class TestToolsPage : NavigableZonePage
    {
        #region Private Fields

        /// <summary>
        /// Created in the constructor after the first list is built; StartProgram sends every
        /// launch through this one instance.
        /// </summary>
        private readonly Launcher appLauncher;
        /// <summary>
        /// Entries in sorted order; an entry's index is also the number in its button name, which
        /// FindPushButtonLabel relies on. Replaced on each rebuild.
        /// </summary>
        private List<PushButtonLabel> listTestTools;
        /// <summary>
        /// Bold caption font, created on the first layout that has entries and reused by later
        /// rebuilds.
        /// </summary>
        private Font labelFont;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TestToolsPage"/> class.
        /// </summary>
        public TestToolsPage()
        {
            InitializeComponent();
            this.BackColor = RalsanexColors.WindowBackground;
            this.DoubleBuffered = true;
            // The first layout uses the designer width of 510, giving floor((510 - 30) / 128) = 3
            // buttons per row.
            this.ShowTestToolsList();
            this.appLauncher = new Launcher();
        }

        #endregion

        #region Public Methods

        /// <inheritdoc/>
        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);

            // A help page is made by the factory from an empty key and registered under
            // ViewIds.TestToolsView, so both help services must be available once the view exists.
            var helpService = this.WorkContext.Services.GetService<IHelpService>();
            var helpPage = helpService.GetHelpPageFactory().CreateHelpPage(string.Empty);
            var registration = this.WorkContext.Services.GetService<IHelpRegistrationService>();
            registration.Register(ViewIds.TestToolsView, helpPage);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns one entry per visible application shortcut found, each with a new button (with
        /// an icon bitmap when one could be read), a caption and the shortcut's FileInfo as tag.
        /// </summary>
        private List<PushButtonLabel> BuildListTestTools()
        {
            PushDownButton pdButton = null;
            XLabel label = null;
            List<PushButtonLabel> list = new List<PushButtonLabel>();
            var liste = new List<string>();

            string dirPath;
            // The brand subfolder name has a default, which is replaced by the second name when
            // the Identification section reports the Norrazo manufacturer code.
            string dirBrand = "DORLEREX";
            var idSectionReader = Program.PlatformEeprom.GetSectionById(SectionId.Identification) as IdentificationEepromSection;
            if (idSectionReader.Manufacturer == (uint)FoundryCodes.Norrazo)
            {
                dirBrand = "NORRAZO";
            }
            var path = new StringBuilder(260); // MAX_PATH, the size SHGetFolderPath writes into
            // Writes the CommonPrograms folder path into the buffer; window handle, token and
            // flags are all zero.
            SafeNativeMethods.SHGetFolderPath(IntPtr.Zero, (int)Environment.SpecialFolder.CommonPrograms, IntPtr.Zero, 0, path);
            
            // Every file in the brand's Tools subfolder is taken here, not only shortcuts; the
            // filtering happens in the loop below.
            dirPath = Path.Combine(path.ToString(), dirBrand + "\\Tools");
            if (Directory.Exists(dirPath))
            {
                liste.AddRange(Directory.GetFiles(dirPath));
            }

            // Three fixed shortcut names are also looked for directly in the Programs folder root
            // and appended when present.
            string path2 = path.ToString();
            string file1 = Path.Combine(path2, "jperf.lnk");
            if (File.Exists(file1))
            {
                liste.Add(file1);
            }

            string file3 = Path.Combine(path2, "Network Stumbler.lnk");
            if (File.Exists(file3))
            {
                liste.Add(file3);
            }

            string file4 = Path.Combine(path2, "Wireshark.lnk");
            if (File.Exists(file4))
            {
                liste.Add(file4);
            }

            // A file is kept only when it is not hidden and either Launcher accepts it as an
            // application shortcut or its name matches one fixed shortcut name, compared without
            // regard to case.
            foreach (string file in liste)
            {
                var info = new FileInfo(file);
                if ((info.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    if (Launcher.IsApplicationShortcut(info.FullName) || info.Name.ToUpper() == "JPERF.LNK")
                    {
                        label = new XLabel();
                        label.Text = Path.GetFileNameWithoutExtension(file);
                        string name = file;
                        SafeNativeMethods.SHFILEINFO info2;
                        // Asks the shell for the item's attributes; only items flagged as links
                        // get an entry, so a file that passed the checks above is still dropped if
                        // the shell does not report it as a link.
                        SafeNativeMethods.SHGetFileInfo(name, 0, out info2, (uint)SafeNativeMethods.SHFILEINFO.Size, SafeNativeMethods.SHGFI.ATTRIBUTES);
                        if ((info2.dwAttributes & SafeNativeMethods.SFGAO.LINK) == SafeNativeMethods.SFGAO.LINK)
                        {
                            name = file;
                            SafeNativeMethods.WIN32_FIND_DATAW finddata = new SafeNativeMethods.WIN32_FIND_DATAW();
                            StringBuilder target = new StringBuilder(1024 + 2);
                            // The shell link COM object is loaded from the file through
                            // IPersistFile and released in the finally block below.
                            SafeNativeMethods.IShellLinkW link = (SafeNativeMethods.IShellLinkW)new SafeNativeMethods.ShellLink();

                            if (File.Exists(file))
                            {
                                SafeNativeMethods.IPersistFile persistFile = (SafeNativeMethods.IPersistFile)link;
                                persistFile.Load(file, 0);
                            }

                            const SafeNativeMethods.SLGP_FLAGS slgpFlags = SafeNativeMethods.SLGP_FLAGS.SLGP_UNCPRIORITY;
                            // Reads the link target into a 1026-character buffer, preferring the
                            // UNC form of the path.
                            link.GetPath(target, target.Capacity, out finddata, slgpFlags);

                            var target2 = target.ToString();
                            // Removes surrounding quotes: a target of "C:\a.exe" with its quotes,
                            // 10 characters, gives Substring(1, 8) = C:\a.exe.
                            if (target2.StartsWith("\""))
                            {
                                target2 = target2.Substring(1, target2.Length - 2);
                            }

                            Icon icon;
                            try
                            {
                                bool usedDefaultIcon;
                                // When a specific icon was found, it is replaced by the shell's
                                // own icon for the file. Icon.FromHandle does not own the handle,
                                // so a clone is taken before DestroyIcon frees the native icon.
                                icon = IconHelper.LargeIconOfFile(name, false, true, out usedDefaultIcon);
                                if (!usedDefaultIcon)
                                {
                                    SafeNativeMethods.SHGetFileInfo(name, 0, out info2, (uint)SafeNativeMethods.SHFILEINFO.Size, SafeNativeMethods.SHGFI.ICON);

                                    var tmp = System.Drawing.Icon.FromHandle(info2.hIcon);
                                    icon.Dispose();
                                    icon = (Icon)tmp.Clone();
                                    tmp.Dispose();

                                    int result = SafeNativeMethods.DestroyIcon(info2.hIcon);

                                    if (result == 0)
                                    {
                                        var nError = Marshal.GetLastWin32Error();

                                        // A failed DestroyIcon is thrown as WindowsApiException,
                                        // which the catch below turns into an entry without an
                                        // image.
                                        throw new WindowsApiException(nError, "DestroyIcon");
                                    }
                                }

                                // Shortcuts whose name contains that fixed shortcut name always
                                // get the embedded resource icon at 48 by 48, whatever the shell
                                // returned.
                                if (name.ToLower().Contains("jperf.lnk"))
                                {
                                    icon.Dispose();
                                    icon = new Icon(Properties.Resources.JPerf, 48, 48);
                                }

                                StringBuilder arguments = new StringBuilder(1024+2);
                                link.GetArguments(arguments, arguments.Capacity);

                                pdButton = new PushDownButton();
                                // ToBitmap makes a separate bitmap, so the icon can be disposed at
                                // once; the button keeps the bitmap until ShowTestToolsList
                                // disposes it on the next rebuild.
                                pdButton.Image = icon.ToBitmap();
                                icon.Dispose();
                                list.Add(new PushButtonLabel(pdButton, label, info));
                            }
                            catch
                            {
                                // Any failure while reading the icon still lists the tool, with a
                                // button that has no image.
                                pdButton = new PushDownButton();
                                list.Add(new PushButtonLabel(pdButton, label, info));
                            }
                            finally
                            {
                                Marshal.ReleaseComObject(link);
                            }
                        }
                    }
                }
            }

            // Uses PushButtonLabel's own ordering; the resulting order fixes each button's index,
            // name and tab order.
            list.Sort();

            return list;
        }

        /// <summary>
        /// When we are clicking with the mouse on a "button", we execute the command associated with this button.
        /// </summary>
        /// <param name="pushDownButton">The pushdown button.</param>
        private void StartProgram(PushDownButton pushDownButton)
        {
            // Looks the entry up by button name, so the button must be one laid out from the
            // current list.
            var pbl = this.FindPushButtonLabel(pushDownButton);

            var mainFormService = this.WorkContext.Services.GetService<IMainFormService>();
            string mainformTitle = mainFormService.GetMainForm().Text;

            // Only entries tagged with a FileInfo are launched.
            if (pbl.Tag is FileInfo)
            {
                var info = (FileInfo)pbl.Tag;

                if (File.Exists(info.FullName))
                {
                    // The shortcut's full path is used as both the manifest name and the file
                    // name, and the manifest asks for a single instance.
                    var manifest = new ApplicationManifest();
                    manifest.Name = info.FullName;
                    manifest.SingleInstance = true;
                    manifest.FileName = info.FullName;

                    Launcher.ResolveApplicationManifestShortcut(manifest);

                    try
                    {
                        // The start message is shown before launching and is hidden here only when
                        // launching throws.
                        MainView.Get(this.WorkContext).DisplayStartMessage();
                        this.appLauncher.LaunchApplication(manifest);
                    }
                    catch (Exception ex)
                    {
                        MainView.Get(this.WorkContext).HideStartMessage();
                        // The error text comes from the MainFormErrorWhileLaunching resource
                        // filled with the exception message, with the main form's title as
                        // caption.
                        MessageBox.ShowWithKeypadNavigation(
                            string.Format(CultureInfo.CurrentCulture,
                                            Properties.Resources.MainFormErrorWhileLaunching, ex.Message),
                                            mainformTitle,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // When the shortcut has been deleted since the list was built, the whole list
                    // is rescanned and laid out again instead of reporting an error.
                    this.ShowTestToolsList();
                }
            }
        }

        /// <summary>
        /// Displays the test tools list.
        /// </summary>
        private void ShowTestToolsList()
        {
            // Layout constants: 32 pixels of space on each side of a button, 80-pixel strips, and
            // rows 80 + 35 + 20 = 135 pixels apart.
            int MaxDivide = 32;
            int LineHeight = 80;
            int PanelLineHeight = LineHeight + 35 + 20;
            PushDownButton pdButton = null;
            XLabel label = null;
            GradientStrip GRStrip = null;
            XPanel EPanel = null;

            if (this.listTestTools != null)
            {
                // Button images are bitmaps made by BuildListTestTools, so they are disposed here
                // before the entries are discarded.
                foreach (PushButtonLabel old in this.listTestTools)
                {
                    if (old.PushButton.Image != null)
                    {
                        old.PushButton.Image.Dispose();
                    }
                }
            }

            // Runs backwards because disposing a child control removes it from its parent's
            // Controls collection, which would shift later indexes in a forward loop.
            for (int c = panel1.Controls.Count - 1; c >= 0; c--)
            {
                panel1.Controls[c].Dispose();
            }

            panel1.Controls.Clear();
            this.listTestTools = this.BuildListTestTools();

            // count not null
            if (listTestTools.Count == 0)
            {
                // With no tools found, the panel is left empty.
                return;
            }

            // Each button takes 64 + 2 × 32 = 128 pixels of a row 30 pixels narrower than the
            // page; with 7 tools at width 510 this gives 3 per row and ceil(7 / 3) = 3 rows.
            decimal iPerLine = Math.Floor((decimal)(Width - 30) / (decimal)(64 + MaxDivide * 2));
            decimal numLines = Math.Ceiling((decimal)listTestTools.Count / iPerLine);

            int cnt = 0;
            var smallLabelFont = this.labelFont ?? (this.labelFont = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0));
            // Centres the 120-pixel caption under the 64-pixel button: the button's centre is x +
            // 32 and the caption's is x - 28 + 60 = x + 32.
            int xOffset = 28;
            for (int a = 0; a < (int)numLines; a++)
            {
                GRStrip = new GradientStrip();
                GRStrip.Width = Width - 30;
                GRStrip.GradientStartColor = Color.FromArgb(205, 220, 235);
                GRStrip.GradientEndColor = RalsanexColors.WindowBackground;
                GRStrip.Name = "grStripLine" + a.ToString(CultureInfo.InvariantCulture);
                GRStrip.Height = LineHeight;
                GRStrip.Click += SetFocusOnPanel;
                // Row a's strip starts at y = a × 135 + 15, so row 1 is at 150, and its caption
                // panel sits 85 pixels lower.
                GRStrip.Location = new Point(5, a * PanelLineHeight + 15);
                panel1.Controls.Add(GRStrip);

                EPanel = new XPanel();
                EPanel.BackColor = Color.Transparent;
                EPanel.Width = Width - 30;
                EPanel.Name = "panelLine" + a.ToString(CultureInfo.InvariantCulture);
                EPanel.Height = 35;
                EPanel.Location = new Point(5, GRStrip.Location.Y + LineHeight + 5);
                panel1.Controls.Add(EPanel);

                for (int i = 0; i < (int)iPerLine; i++)
                {
                    // Index into the sorted list; once it passes the last entry the method
                    // returns, leaving the last row partly filled.
                    cnt = a * (int)iPerLine + i;

                    if (cnt > listTestTools.Count - 1)
                    {
                        return;
                    }

                    pdButton = listTestTools[cnt].PushButton;
                    pdButton.BackColor = Color.Transparent;
                    pdButton.Size = new Size(64, 64);
                    pdButton.Name = "pushDown" + cnt.ToString(CultureInfo.InvariantCulture);

                    // Buttons sit at x = 32, 160, 288 and so on, and (80 - 64) / 2 = 8 pixels from
                    // the top of the strip.
                    int xLocation = i * (pdButton.Width + MaxDivide * 2) + MaxDivide;
                    pdButton.Location = new Point(xLocation, (GRStrip.Height - pdButton.Height) / 2);
                    pdButton.TabIndex = cnt;
                    // Handlers are attached on every layout; each rebuild makes new buttons, so no
                    // button is subscribed twice.
                    pdButton.OnSelection += pdb_OnSelection;
                    pdButton.CheckedChanged += pdb_CheckedChanged;
                    pdButton.MouseUp += pdb_MouseUp;
                    pdButton.KeyUp += pdb_KeyUp;

                    GRStrip.Controls.Add(pdButton);
                    pdButton.BringToFront();

                    label = listTestTools[cnt].LabelButton;
                    label.Width = 120;
                    label.Height = 35;
                    label.Font = smallLabelFont;
                    label.Name = "pushDown" + cnt.ToString(CultureInfo.InvariantCulture) + "Label";
                    label.TextAlign = ContentAlignment.TopCenter;

                    label.Location = new Point(xLocation - xOffset, 0);
                    // Clicking a caption moves focus to the panel, as strip clicks do.
                    label.Click += this.SetFocusOnPanel;

                    EPanel.Controls.Add(label);
                    label.BringToFront();
                }
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the pdb control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void pdb_CheckedChanged(object sender, EventArgs e)
        {
            var pdb = sender as PushDownButton;

            if (pdb == null)
            {
                return;
            }

            // When a button becomes checked, the first other button still painted as selected is
            // cleared and the loop stops there, so at most one stale selection is removed per
            // change.
            if (pdb.Checked)
            {
                foreach (PushButtonLabel pbl in this.listTestTools)
                {
                    if (pbl.PushButton.PaintSelection && pbl.PushButton != pdb)
                    {
                        pbl.PushButton.PaintSelection = false;
                        pbl.PushButton.Refresh();
                        break;
                    }
                }

                pdb.Select();
                pdb.Refresh();
            }
        }

        /// <summary>
        /// Works as a windows pushdownbutton, wait for an Enter key up (physical button) and execute event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void pdb_KeyUp(object sender, KeyEventArgs e)
        {
            var pdb = sender as PushDownButton;
            // Only Return is handled, and only on a checked button: the program is launched and
            // then the button is unchecked.
            if (e.KeyCode == Keys.Return)
            {
                if (pdb == null)
                {
                    return;
                }
                if (pdb.Checked)
                {
                    pdb.Select();
                    pdb.Refresh();
                    this.StartProgram(pdb);
                    pdb.Checked = false;
                }
                return;
            }
        }

        /// <summary>
        /// Works as a windows pushdownbutton, catch the mouseup and check if it's on the button before executing command
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void pdb_MouseUp(object sender, MouseEventArgs e)
        {
            var pdb = sender as PushDownButton;

            if (pdb == null)
            {
                return;
            }

            // Launches only when the release point lies within the button, 0 to Width and 0 to
            // Height inclusive; the button is unchecked afterwards either way, even when released
            // outside.
            if (pdb.Checked)
            {
                pdb.Select();
                pdb.Refresh();
                if (e.X >= 0 && e.X <= pdb.Width)
                {
                    if (e.Y >= 0 && e.Y <= pdb.Height)
                    {
                        this.StartProgram(pdb);
                    }
                }
            }
            pdb.Checked = false;
        }

        /// <summary>
        /// Handles the OnSelection event of the pdb control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void pdb_OnSelection(object sender, EventArgs e)
        {
            var pDownButton = sender as PushDownButton;
            // The caption sits in a separate panel under the strip, so the button and then its
            // caption are scrolled into view, keeping both visible during keyboard navigation.
            this.panel1.ScrollControlIntoView(pDownButton);

            // attempt to find the label
            this.panel1.ScrollControlIntoView(this.FindPushButtonLabel(pDownButton).LabelButton);
        }

        /// <summary>
        /// Finds the PLB.
        /// </summary>
        /// <param name="pushDownButton">The pushdown button.</param>
        /// <returns>PushButtonLabel holding a button with the same name.</returns>
        private PushButtonLabel FindPushButtonLabel(PushDownButton pushDownButton)
        {
            // Button names are unique, being "pushDown" plus the entry index, so a name picks out
            // a single entry; a button from an earlier layout yields null.
            return this.listTestTools.Find(delegate(PushButtonLabel pbl) { return pushDownButton.Name == pbl.PushButton.Name; });
        }

        /// <summary>
        /// Finds the PLB.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <returns> PushButtonLabel with same tag than in list</returns>
        private PushButtonLabel FindPushButtonLabel(FileInfo tag)
        {
            // Compares the full path of each entry's FileInfo tag with the given file's full path.
            return listTestTools.Find(delegate(PushButtonLabel pbl) { return ((FileInfo)pbl.Tag).FullName == tag.FullName; });
        }

        /// <summary>
        /// Sets the focus on panel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SetFocusOnPanel(object sender, EventArgs e)
        {
            // Moving focus to the panel takes it away from whichever button had it.
            this.panel1.Focus();
        }

        /// <summary>
        /// TestTools resize command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void TestToolsPage_Resize(object sender, EventArgs e)
        {
            // A resize rescans the folders and rebuilds every control, because buttons per row
            // depend on Width; layout is suspended while the controls are replaced.
            this.SuspendLayout();
            this.ShowTestToolsList();
            this.ResumeLayout();
        }

        /// <summary>
        /// When clicking on the panel, we set the focus on it.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void panel1_Click_1(object sender, EventArgs e)
        {
            // The designer attaches this to panel1's Click event.
            SetFocusOnPanel(sender, e);
        }
        #endregion
    }
}
