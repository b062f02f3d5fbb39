/*
 * Shows a scrollable grid of buttons for launching programs and handles their activation.
 * ShowProgramsList runs at construction and on every resize: it disposes the previous images and
 * controls, calls BuildListUtility to gather entries, and lays them out in rows sized to the page
 * width. BuildListUtility adds files that exist in fixed locations and in two folders under the
 * common Programs menu, plus a VNC start/stop toggle and, when the EEPROM reports integrated
 * wireless, a WiFi entry. Releasing a checked button calls StartProgram, which finds the entry by
 * button name and then launches a file, toggles the VNC server, or starts a background thread that
 * opens Network Connections. listUtility is the shared state that links buttons, labels and their
 * targets.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using System.Diagnostics;
using System.IO;
using Ralsanex.Kernos.UI.Framework.Controls;
using System.Globalization;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using System.Threading;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Ralsanex.EepromSections;

namespace Ralsanex.MiniToolbox.Views
{
    public class ProgramsPage : NavigableZonePage
    {
        /// <summary>
        /// Process name, without extension, that IsTightVncServerProcessRunning looks for; the
        /// comparison ignores case.
        /// </summary>
        private const string TIGHTVNC_SERVICE_NAME = "winvnc";
        private const int CSIDL_COMMON_PROGRAMS = 0x17;
        private const int IDENTIFICATION_SECTION_ID = 0x3001;
        private const int STANDARD_CONNECTOR_SECTION_ID = 0x3052;
        private System.ComponentModel.IContainer components;
        private ImageList imageListPrograms;

        /// <summary>
        /// Used as the Tag of the WiFi entry, and StartProgram compares a button's Tag against it
        /// to pick the WiFi branch instead of launching a file.
        /// </summary>
        private static string WIFI_SHORTCUT = "{078E42BE-F3B5-48f6-A1D2-919F4DCEF87C}";
        private static string REGISTRY_KEY_NETWORK_CARDS = @"Software\Microsoft\Windows NT\CurrentVersion\NetworkCards";
        private static string KEY_DESCRIPTION = "Description";
        private static string KEY_SERVICE_NAME = "ServiceName";
        private XPanel panel1;
        /// <summary>
        /// Created in the constructor after ShowProgramsList has run, and used only when
        /// StartProgram launches something.
        /// </summary>
        private readonly Launcher appLauncher;
        /// <summary>
        /// Entries from the latest BuildListUtility call, in sorted order; button index in the
        /// layout, button names and the lookups in StartProgram all depend on this list.
        /// </summary>
        List<PushButtonLabel> listUtility;
        /// <summary>
        /// Set on the UI thread before the WiFi thread starts and cleared by that thread, so that a
        /// second activation does not start a second thread while one is running.
        /// </summary>
        private bool wifiConnectInprogress = false;
        private Thread wifiConnectThread = null;
        private System.Drawing.Font labelFont;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // The label font is created lazily by ShowProgramsList and shared by all labels, so it
            // is disposed once here rather than with each label.
            if (disposing && labelFont != null)
                labelFont.Dispose();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageListPrograms = new System.Windows.Forms.ImageList(components);
            this.panel1 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.SuspendLayout();
            // 
            // imageListPrograms
            // 
            this.imageListPrograms.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListPrograms.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListPrograms.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(504, 394);
            this.panel1.TabIndex = 0;
            panel1.Click += new System.EventHandler(this.panel1_Click);
            // 
            // ProgramsPage
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ProgramsPage";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(510, 400);
            this.Resize += new System.EventHandler(this.ProgramsPage_Resize);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Constructor of this view
        /// </summary>
        public ProgramsPage()
        {
            // InitializeComponent must run first, because ShowProgramsList uses panel1 and the
            // 510-pixel width set there to compute how many buttons fit in a row.
            this.InitializeComponent();

            this.BackColor = RalsanexColors.WindowBackground;
            this.DoubleBuffered = true;
            ShowProgramsList();

            appLauncher = new Launcher();


        }

        #region NavigableZonePage Methods

        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);

            // Registers a help page for the programs view, built with an empty resource id, so the
            // framework's help service can show it for this view.
            IHelpService helpService = this.WorkContext.Services.GetService<IHelpService>();
            IHelpPage individualPage = helpService.GetHelpPageFactory().CreateHelpPage(resourceId: "");
            IHelpRegistrationService helpRegistrationService = this.WorkContext.Services.GetService<IHelpRegistrationService>();
            helpRegistrationService.Register(ViewIds.ProgramsView, individualPage);
        }

        #endregion

        /// <summary>
        /// Brings the VNC button's label and icon in line with whether the server process is
        /// running now. The label text and image change only when the current text differs, so
        /// repeated calls do not create a new bitmap each time. Nothing happens when the executable
        /// is missing or has no button in the list.
        /// </summary>
        public void RefreshTightVncStatus()
        {
            PushButtonLabel pdbTightVnc = null;

            string applicationFullPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"TightVNC\WinVNC.exe");
            if (File.Exists(applicationFullPath))
            {
                FileInfo f = new FileInfo(applicationFullPath);
                pdbTightVnc = FindPushButtonLabel(f);

            }
            if (pdbTightVnc != null)
            {
                if (IsTightVncServerProcessRunning())
                {
                    if (!pdbTightVnc.LabelButton.Text.Equals(Properties.Resources.TightVNCStop))
                    {
                        pdbTightVnc.LabelButton.Text = Properties.Resources.TightVNCStop;
                        pdbTightVnc.PushButton.Image = (new System.Drawing.Icon(Ralsanex.MiniToolbox.Properties.Resources.Vnc_Stop, 48, 48)).ToBitmap();

                    }
                }
                else
                {
                    if (!pdbTightVnc.LabelButton.Text.Equals(Properties.Resources.TightVNCStart))
                    {
                        pdbTightVnc.LabelButton.Text = Properties.Resources.TightVNCStart;
                        pdbTightVnc.PushButton.Image = (new System.Drawing.Icon(Ralsanex.MiniToolbox.Properties.Resources.Vnc_Start, 48, 48)).ToBitmap();
                    }
                }
            }

        }

        /// <summary>
        /// The comparison is on the extension only and ignores case, so "CALC.EXE" counts as an
        /// executable and a shortcut (.lnk) does not.
        /// </summary>
        private bool IsExecutableFile(string fileName)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            return (string.Compare(fileInfo.Extension, ".exe", StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Walks the network-card subkeys under HKLM and returns the ServiceName of the first card
        /// whose Description contains the given substring. Returns an empty string when no card
        /// matches or the matching card has no ServiceName.
        /// </summary>
        private string GetWiFiGuid()
        {
            RegistryKey networkCardsKey = Registry.LocalMachine.OpenSubKey(REGISTRY_KEY_NETWORK_CARDS);
            string[] networkCardsNames = networkCardsKey.GetSubKeyNames();

            foreach (string keyName in networkCardsNames)
            {
                networkCardsKey = Registry.LocalMachine.OpenSubKey(REGISTRY_KEY_NETWORK_CARDS + "\\" + keyName);
                object description = networkCardsKey.GetValue(KEY_DESCRIPTION);
                if (description != null)
                {
                    if (description.ToString().Contains("sd8686"))
                    {
                        object serviceName = networkCardsKey.GetValue(KEY_SERVICE_NAME, null);
                        if (serviceName != null)
                        {
                            return serviceName.ToString();
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Scans every running process for the VNC server name, ignoring case. Any exception is
        /// written to the console and reported as "not running".
        /// </summary>
        private bool IsTightVncServerProcessRunning()
        {
            bool res = false;
            try
            {
                Process[] processList = Process.GetProcesses();
                foreach (Process p in processList)
                {
                    if (p.ProcessName.ToLower() == TIGHTVNC_SERVICE_NAME.ToLower())
                    {
                        res = true;
                        break;
                    }
                }
                return res;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            return false;
        }


        /// <summary>
        /// Polls the process state until it equals processFound. Because waits starts at 1 and the
        /// loop stops when it reaches 20, there are at most 19 checks with 200 ms sleeps between
        /// them, about 3.8 s. On timeout it returns without any signal, so callers cannot tell
        /// success from timeout.
        /// </summary>
        private void WaitForTightVncProcessFoundIs(bool processFound)
        {
            int tries = 20;
            int waits = 1;
            bool found = false;
            try
            {
                do
                {
                    found = IsTightVncServerProcessRunning();
                    if (found != processFound)
                    {
                        Thread.Sleep(200);
                        waits++;
                    }
                }
                while (found != processFound && waits < tries);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Build a list of utilities which can be executed
        /// First the common utilities on each kind of platform, to process shortcuts and normal executables
        /// and after the platform dependet utilities
        /// </summary>
        /// <returns>a list of utilities</returns>
        private List<PushButtonLabel> BuildListUtility()
        {
            // Candidate paths are gathered in files and turned into buttons by the loop at the
            // end. The VNC and WiFi entries skip that loop and go straight into res with their own
            // icons.
            PushDownButton pdb = null;
            XLabel xl = null;
            List<PushButtonLabel> res = new List<PushButtonLabel>();
            List<string> files = new List<string>();

            // internet Explorer browser
            string browserFullPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), "Internet Explorer.lnk");
            if (File.Exists(browserFullPath))
            {
                files.Add(browserFullPath);
            }

            // FTB tool box
            string toolBoxFullPath = Path.Combine(Application.StartupPath, @"USBDataMover.exe");
            if (File.Exists(toolBoxFullPath))
            {
                files.Add(toolBoxFullPath);
            }

            // Folder Program From Dorlerex (or Norrazo)
            StringBuilder strBuff = new StringBuilder(512);

            // Fills strBuff with the all-users Start menu Programs folder, which is the base for
            // the manufacturer's Programs and Update Manager folders.
            SafeNativeMethods.SHGetFolderPath(IntPtr.Zero, CSIDL_COMMON_PROGRAMS, IntPtr.Zero, 0, strBuff);

            string programFolder = string.Empty;
            string currentManufacturer = "DORLEREX"; // NOT LOCALIZED!

            // The identification section's Manufacturer value picks one of two folder names: 1
            // selects the second name, and any other value keeps the default.
            IdentificationEepromSection softSection = Program.PlatformEeprom.GetSectionById(IDENTIFICATION_SECTION_ID) as IdentificationEepromSection;

            // customize folder nanme according to manufacturer

            if (1 == softSection.Manufacturer)
            {
                currentManufacturer = "NORRAZO"; // NOT LOCALIZED!
            }

            // Every file in these folders becomes a candidate, but the loop below keeps only
            // non-hidden executables and shortcuts.
            programFolder = Path.Combine(strBuff.ToString(), currentManufacturer + @"\Programs");

            if (Directory.Exists(programFolder))
            {
                files.AddRange(Directory.GetFiles(programFolder));
            }

            string updateFolder = Path.Combine(strBuff.ToString(), currentManufacturer + @"\Update Manager");

            if (Directory.Exists(updateFolder))
            {
                files.AddRange(Directory.GetFiles(updateFolder));
            }

            //Calculator
            string applicationFullPath = @"C:\windows\system32\calc.exe";
            if (File.Exists(applicationFullPath))
            {
                files.Add(applicationFullPath);
            }
            // Notepad
            applicationFullPath = @"C:\windows\system32\notepad.exe";
            if (File.Exists(applicationFullPath))
            {
                files.Add(applicationFullPath);
            }


            // The VNC button starts with the Stop label and icon when the server is already
            // running and with Start otherwise; StartProgram later reads this label text to decide
            // which action to take.
            applicationFullPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"TightVNC\WinVNC.exe");
            if (File.Exists(applicationFullPath))
            {
                pdb = new PushDownButton();
                xl = new XLabel();
                if (IsTightVncServerProcessRunning())
                {
                    pdb.Image = (new System.Drawing.Icon(Ralsanex.MiniToolbox.Properties.Resources.Vnc_Stop, 48, 48)).ToBitmap();
                    xl.Text = Properties.Resources.TightVNCStop;
                }
                else
                {
                    pdb.Image = (new System.Drawing.Icon(Ralsanex.MiniToolbox.Properties.Resources.Vnc_Start, 48, 48)).ToBitmap();
                    xl.Text = Properties.Resources.TightVNCStart;
                }


                res.Add(new PushButtonLabel(pdb, xl, new FileInfo(applicationFullPath)));
            }

            // Wireless connection
            StandardConnectorEepromSection connectorSection = Program.PlatformEeprom.GetSectionById(STANDARD_CONNECTOR_SECTION_ID) as StandardConnectorEepromSection;

            // Any non-zero IntegratedWireless value adds the file-transfer wizard candidate, if it
            // exists, and the WiFi entry, whether or not a WiFi adapter is found in the registry.
            if (0 != connectorSection.IntegratedWireless)
            {
                applicationFullPath = @"C:\windows\system32\fsquirt.exe";
                if (File.Exists(applicationFullPath))
                {
                    files.Add(applicationFullPath);
                }

                pdb = new PushDownButton();
                pdb.Image = (new System.Drawing.Icon(Ralsanex.MiniToolbox.Properties.Resources.WiFiConnectIcon, 48, 48)).ToBitmap();
                xl = new XLabel();
                xl.Text = Properties.Resources.WiFiConnect;
                res.Add(new PushButtonLabel(pdb, xl, WIFI_SHORTCUT));
            }


            // create icons
            foreach (string iconFile in files)
            {
                FileInfo f = new FileInfo(iconFile);

                // Hidden files are skipped, so an entry in the manufacturer folders can be kept
                // off the page by setting its hidden attribute.
                if (0 != (f.Attributes & FileAttributes.Hidden))
                    continue;

                bool normalFileExecutable = true;

                // The flag is false for .exe files and true for candidates that pass the shortcut
                // check; files that are neither get no button.
                if (IsExecutableFile(f.FullName))
                {
                    normalFileExecutable = false;
                }
                else
                    // check if it is a shortcut
                    if (!Launcher.IsApplicationShortcut(f.FullName))
                        continue;

                pdb = new PushDownButton();
                xl = new XLabel();
                xl.Text = Path.GetFileNameWithoutExtension(iconFile);
                // The label is the file name without extension, and four known names are replaced
                // with friendlier or localized text; for example calc.exe gives "CALC", which maps
                // to the Calculator resource.
                switch (xl.Text.ToUpper())
                {
                    case "USBDATAMOVER":
                        xl.Text = "USB Data Mover";
                        break;
                    case "CALC":
                        xl.Text = Ralsanex.MiniToolbox.Properties.Resources.Calculator;
                        break;
                    case "NOTEPAD":
                        xl.Text = Ralsanex.MiniToolbox.Properties.Resources.Notepad;
                        break;
                    case "FSQUIRT":
                        xl.Text = Ralsanex.MiniToolbox.Properties.Resources.fsquirt;
                        break;
                }



                string iconFileName = iconFile;

                SafeNativeMethods.SHFILEINFO shinfo;
                SafeNativeMethods.SHGetFileInfo(iconFileName, 0, out shinfo, SafeNativeMethods.SHFILEINFO.Size, SafeNativeMethods.SHGFI.ATTRIBUTES);
                // Buttons are created only inside this branch, so a non-.exe candidate whose shell
                // attributes lack the link flag gets no entry even though it passed the shortcut
                // check.
                if ((shinfo.dwAttributes & SafeNativeMethods.SFGAO.LINK) == SafeNativeMethods.SFGAO.LINK || !normalFileExecutable)
                {
                    iconFileName = iconFile;

                    // Get the path to the shortcut executable. This also support UNC paths
                    SafeNativeMethods.WIN32_FIND_DATAW data = new SafeNativeMethods.WIN32_FIND_DATAW();
                    StringBuilder target = new StringBuilder(1024 + 2);
                    // A ShellLink COM object is created for every entry and released in the
                    // finally block. For shortcuts it is loaded from the .lnk file so that GetPath
                    // can return the target; for .exe files nothing is loaded.
                    SafeNativeMethods.IShellLinkW link = (SafeNativeMethods.IShellLinkW)new SafeNativeMethods.ShellLink();
                    if (File.Exists(iconFile))
                    {
                        if (normalFileExecutable)
                        {
                            SafeNativeMethods.IPersistFile file = (SafeNativeMethods.IPersistFile)link;
                            file.Load(iconFile, 0);
                        }
                    }
                    link.GetPath(target, target.Capacity, out data, SafeNativeMethods.SLGP_FLAGS.SLGP_UNCPRIORITY);
                    string targetPath = target.ToString();

                    // A quoted target loses its first and last characters; the target replaces the
                    // icon source only when that file exists, otherwise the icon comes from the
                    // candidate itself.
                    if (targetPath.StartsWith("\""))
                        targetPath = targetPath.Substring(1, targetPath.Length - 2);
                    if (File.Exists(targetPath))
                    {
                        iconFileName = targetPath;
                    }

                    System.Drawing.Icon shortcutIcon;

                    try
                    {
                        bool isOverlayed;
                        shortcutIcon = IconHelper.LargeIconOfFile(iconFileName, false, true, out isOverlayed);

                        // When the helper reports no overlay, the icon is replaced by the shell's
                        // own icon for the file. That icon carries the shortcut arrow, and the
                        // network-share marker for network files.
                        if (!isOverlayed)
                        {
                            // Ignore overlay. This call is only for the arrow (and the "shared" for network file)
                            SafeNativeMethods.SHGetFileInfo(iconFileName, 0, out shinfo, SafeNativeMethods.SHFILEINFO.Size, SafeNativeMethods.SHGFI.ICON);

                            // Icon.FromHandle does not take ownership of the handle, so the icon
                            // is cloned and the native handle is then freed with DestroyIcon; a
                            // failed DestroyIcon throws, and the catch below handles it.
                            System.Drawing.Icon tmp = System.Drawing.Icon.FromHandle(shinfo.hIcon);

                            if (shortcutIcon != null)
                                shortcutIcon.Dispose();
                            shortcutIcon = (System.Drawing.Icon)tmp.Clone();

                            tmp.Dispose();
                            int ret_val = SafeNativeMethods.DestroyIcon(shinfo.hIcon);

                            if (ret_val == 0)
                            {
                                int iErrCode = Marshal.GetLastWin32Error();
                                throw new Ralsanex.Kernos.WindowsApiException(iErrCode, "DestroyIcon");
                            }
                        }
                        StringBuilder targetParams = new StringBuilder(1024 + 2);
                        link.GetArguments(targetParams, targetParams.Capacity);

                        pdb = new PushDownButton();
                        pdb.Image = shortcutIcon.ToBitmap();
                        shortcutIcon.Dispose();
                        // The temporary icon is disposed once its bitmap has been made; the button
                        // keeps only the bitmap, which ShowProgramsList disposes on the next
                        // rebuild.
                        res.Add(new PushButtonLabel(pdb, xl, f));
                    }
                    catch
                    {
                        // Continue even on exception, so icons appear even when they are shortcuts
                        res.Add(new PushButtonLabel(pdb, xl, f));
                    }
                    finally
                    {
                        // Released whether the entry was added through the normal path or through
                        // the catch, so each entry's COM object is freed once.
                        Marshal.ReleaseComObject(link);
                    }
                }
            }

            // The order comes from PushButtonLabel's own comparison, and that order sets each
            // button's index, name and position.
            res.Sort();
            return res;
        }

        private void StartProgram(PushDownButton pdb)
        {
            // The lookup matches by button Name, which ShowProgramsList sets to "pushDown" plus
            // the list index, so names are unique only within one layout.
            PushButtonLabel pbl = FindPushButtonLabel(pdb);

            IMainFormService mainFormService = WorkContext.Services.GetService<IMainFormService>();
            string title = mainFormService.GetMainForm().Text;
            if ((pbl.Tag as FileInfo) != null)
            {
                FileInfo f = pbl.Tag as FileInfo;

                // If the file has disappeared since the list was built, the whole list is rebuilt
                // and nothing is launched.
                if (File.Exists(f.FullName))
                {
                    ApplicationManifest item = new ApplicationManifest();
                    item.Name = f.FullName;
                    item.SingleInstance = true; // added with mantis 30833
                    item.FileName = f.FullName;
                    // The manifest uses the full path as both name and file name, asks for a
                    // single instance, and lets the launcher resolve a shortcut to its target
                    // before the VNC check below reads FileName.
                    Launcher.ResolveApplicationManifestShortcut(item);
                    try
                    {
                        // Any target other than the VNC server shows the framework's start message
                        // and is launched. The VNC server is instead toggled according to its
                        // current label text.
                        if (!item.FileName.EndsWith("WinVNC.exe"))
                        {
                            MainView.Get(this.WorkContext).DisplayStartMessage();
                            appLauncher.LaunchApplication(item);
                        }
                        else
                        {
                            if (pbl.LabelButton.Text == Properties.Resources.TightVNCStart)
                            {
                                //start normally, VNC will start a second copy as a service.
                                item.Arguments = "";
                                this.appLauncher.LaunchApplication(item);
                                // These waits run on the UI thread, so the page is unresponsive
                                // for up to about 3.8 s, plus the extra second after a start.
                                this.WaitForTightVncProcessFoundIs(true);
                                Thread.Sleep(1000);
                                pbl.LabelButton.Text = Properties.Resources.TightVNCStop;
                                pbl.PushButton.Image = (new System.Drawing.Icon(Ralsanex.MiniToolbox.Properties.Resources.Vnc_Stop, 48, 48)).ToBitmap();
                            }
                            else
                            {
                                // The VNC server is started again with "-kill", and the button is
                                // set back to Start after the process disappears or the wait times
                                // out.
                                item.Arguments = "-kill";
                                this.appLauncher.LaunchApplication(item);
                                this.WaitForTightVncProcessFoundIs(false);
                                pbl.LabelButton.Text = Properties.Resources.TightVNCStart;
                                pbl.PushButton.Image = (new System.Drawing.Icon(Ralsanex.MiniToolbox.Properties.Resources.Vnc_Start, 48, 48)).ToBitmap();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The start message is hidden only on failure, and the exception text is
                        // shown in a dialog titled with the main form's caption.
                        MainView.Get(this.WorkContext).HideStartMessage();

                        // display possible errors originated from launching the application
                        Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(string.Format(CultureInfo.CurrentCulture,
                            Properties.Resources.MainFormErrorWhileLaunching, ex.Message),
                            title,
                            Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
                            Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    ShowProgramsList();
                    return;
                }

            }
            else
                if ((pbl.Tag as string) != null && (pbl.Tag as string) == WIFI_SHORTCUT) // WiFi connection
                {
                    // Starts the WiFi dialog on a background thread, so the process-polling loop
                    // in FindWindowNetworkConnection does not block the UI, and the thread does
                    // not keep the application alive at exit.
                    if (!wifiConnectInprogress)
                    {
                        wifiConnectInprogress = true;
                        wifiConnectThread = new Thread(new ThreadStart(ShowWifiConnect));
                        wifiConnectThread.IsBackground = true;
                        wifiConnectThread.Start();
                    }

                }

        }

        /// <summary>
        /// Runs on the WiFi thread. It sends message 0x82 to any open window whose title matches
        /// the Network Connections or WiFi-connect resource strings, opens ncpa.cpl through the
        /// shell, then brings the explorer window showing Network Connections to the front and
        /// maximizes it.
        /// </summary>
        private void ShowWifiConnect()
        {
            int PWM_PRESELECT = 0x82;
            IntPtr existingConnectionWifiId = SafeNativeMethods.FindWindow(null, Ralsanex.MiniToolbox.Properties.Resources.TitleNetworkConnections);
            IntPtr wifiAppId = SafeNativeMethods.FindWindow(null, Ralsanex.MiniToolbox.Properties.Resources.WiFiConnect);
            if (existingConnectionWifiId != IntPtr.Zero)
            {
                SafeNativeMethods.SendMessage(existingConnectionWifiId, PWM_PRESELECT, 0, 0);
            }
            if (wifiAppId != IntPtr.Zero)
            {
                SafeNativeMethods.SendMessage(wifiAppId, PWM_PRESELECT, 0, 0);
            }

            Process p1 = new Process();
            p1.StartInfo = new ProcessStartInfo() { UseShellExecute = true, FileName = "ncpa.cpl" };
            p1.Start();
            p1.Dispose();
            IntPtr id = FindWindowNetworkConnection();
            if (id != IntPtr.Zero)
            {
                SafeNativeMethods.SetForegroundWindow(id);
                SafeNativeMethods.ShowWindow(id, 3); // SW_MAXIMIZE = 3
            }
            // The flag is cleared before the blocking message box, so another activation can start
            // a new thread while the box is still open.
            wifiConnectInprogress = false;
            System.Windows.Forms.MessageBox.Show((IWin32Window)null, Ralsanex.MiniToolbox.Properties.Resources.MessageWifiConnect, Ralsanex.MiniToolbox.Properties.Resources.WiFiConnect);
        }

        /// <summary>
        /// Returns IntPtr.Zero when no explorer process shows the Network Connections title within
        /// the polling window.
        /// </summary>
        private IntPtr FindWindowNetworkConnection()
        {
            IntPtr res = IntPtr.Zero;

            bool find = false;
            Process[] processes;
            // Up to 20 passes with 100 ms sleeps, about 2 seconds. The process list is captured
            // again on each pass, so an explorer process started later is also seen.
            for (int i = 0; !find && i < 20; i++)
            {
                processes = Process.GetProcesses();
                for (int j = 0; j < processes.Length; j++)
                {
                    if (processes[j].ProcessName.Equals("explorer"))
                    {
                        // Refresh is needed because a Process object caches MainWindowTitle;
                        // without it, a window that opened after the snapshot would not be seen.
                        processes[j].Refresh();
                        if (string.Compare(processes[j].MainWindowTitle, Ralsanex.MiniToolbox.Properties.Resources.TitleNetworkConnections) == 0)
                        {
                            res = processes[j].MainWindowHandle;
                            find = true;
                            break;
                        }
                    }
                }
                // The sleep also runs on the pass that finds the window, so a successful search
                // takes at least 100 ms.
                Thread.Sleep(100);
            }
            return res;
        }

        /// <summary>
        /// Show on screen the programs list
        /// Each program is on a panel
        /// There are a number of panel1 corresponding with the number of line to show programs
        /// On each line there are some panels (one for each program) on which there are the pushdown button and the relative label
        /// </summary>
        private void ShowProgramsList()
        {
            /// distance between the two program (on x axis)
            int gap = 32;
            /// height of the panel which include the pushdown button
            int heightStrip = 80;
            // Each row is 135 pixels tall: an 80-pixel strip of buttons, then a 35-pixel label
            // panel placed 5 pixels below it, then spacing before the next row.
            int dimYLine = heightStrip + 35 + 20;
            PushDownButton pdb = null;
            XLabel xl = null;
            GradientStrip grStrip = null;
            XPanel panel = null;
            // Old images are disposed explicitly, and controls are disposed from the end because
            // disposing a control removes it from panel1.Controls, which would shift the indices
            // of a forward loop.
            if (listUtility != null)
                foreach (PushButtonLabel old in listUtility)
                    if (old.PushButton != null && old.PushButton.Image != null)
                        old.PushButton.Image.Dispose();
            for (int c = panel1.Controls.Count - 1; c >= 0; c--)
                panel1.Controls[c].Dispose();
            panel1.Controls.Clear();

            listUtility = BuildListUtility();

            // With no entries the page is left empty after the old controls have been cleared.
            if (listUtility.Count == 0)
            {
                return;
            }

            // Each button slot takes 128 pixels of width, less a 30-pixel margin, with at least
            // one slot per row. At the initial 510-pixel width, floor(480 / 128) = 3 per row, and
            // 7 entries then need ceiling(7 / 3) = 3 rows.
            decimal numProgramOnALine = Math.Floor((decimal)(this.Width - 30) / 128);
            if (numProgramOnALine < 1)
                numProgramOnALine = 1;

            decimal numberLine = Math.Ceiling(listUtility.Count / numProgramOnALine);
            int index = 0;
            // The bold label font is created on the first layout and reused afterwards; Dispose
            // frees it.
            System.Drawing.Font font = labelFont ?? (labelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            int labelOffset = 28;

            for (int i = 0; i < numberLine; i++)
            {
                // Strip
                grStrip = new GradientStrip();
                grStrip.GradientStartColor = Color.FromArgb(205, 220, 235);
                grStrip.GradientEndColor = RalsanexColors.WindowBackground;
                grStrip.Width = this.Width - 30;
                grStrip.Name = "grStripLine" + i.ToString();
                grStrip.Height = heightStrip;
                grStrip.Click += new EventHandler(SetFocusOnPanel);
                // Row i's strip sits at y = i * 135 + 15, so the rows are at 15, 150 and 285.
                grStrip.Location = new System.Drawing.Point(5, i * dimYLine + 15);

                panel1.Controls.Add(grStrip);
                // Panel
                panel = new XPanel();
                panel.BackColor = Color.Transparent;
                panel.Width = this.Width - 30;
                panel.Name = "panelLine" + i.ToString();
                panel.Height = 35;
                panel.Location = new System.Drawing.Point(5, grStrip.Location.Y + heightStrip + 5);

                panel1.Controls.Add(panel);
                int yLocGap;

                for (int j = 0; j < numProgramOnALine; j++)
                {

                    // Entries fill rows left to right: with 3 per row, row 1 column 2 is index 5.
                    // The return ends the whole layout once the last entry is placed, since the
                    // final row may be short.
                    index = i * (int)numProgramOnALine + j; // from 0
                    if (index > listUtility.Count - 1)
                        return;

                    pdb = listUtility[index].PushButton;
                    pdb.BackColor = Color.Transparent;
                    pdb.Size = new System.Drawing.Size(64, 64);
                    pdb.Name = "pushDown" + index.ToString();
                    // Column j's button is placed at x = j * 128 + 32, giving 32, 160 and 288. Its
                    // label starts 28 pixels further left, at 4, 132 and 260; with a width of 120
                    // its centre (64) lines up with the centre of the 64-pixel button.
                    yLocGap = j * (pdb.Width + gap * 2) + gap;
                    pdb.Location = new System.Drawing.Point(yLocGap, (grStrip.Height - pdb.Height) / 2);
                    pdb.TabIndex = index;
                    pdb.OnSelection += new EventHandler(pdb_OnSelection);
                    pdb.CheckedChanged += new EventHandler(pdb_CheckedChanged);
                    pdb.MouseUp += new MouseEventHandler(pdb_MouseUp);
                    pdb.KeyUp += new KeyEventHandler(pdb_KeyUp);

                    grStrip.Controls.Add(pdb);
                    pdb.BringToFront();


                    xl = listUtility[index].LabelButton;
                    xl.Width = 120;
                    xl.Height = 35;
                    xl.Font = font;
                    xl.Name = "pushDown" + index.ToString() + "Label";
                    xl.TextAlign = ContentAlignment.TopCenter;
                    xl.Location = new System.Drawing.Point(yLocGap - labelOffset, 0);
                    xl.Click += new EventHandler(SetFocusOnPanel);
                    panel.Controls.Add(xl);
                    xl.BringToFront();

                }


            }
        }

        void pdb_CheckedChanged(object sender, EventArgs e)
        {
            PushDownButton pdb = sender as PushDownButton;

            if (null == pdb)
                return;

            // When a button becomes checked, the first other button still painting a selection has
            // its highlight cleared; the loop stops there, so it clears at most one.
            if (pdb.Checked)
            {
                // check only one push down button
                foreach (PushButtonLabel pbl in listUtility)
                {
                    if (pbl.PushButton.PaintSelection)
                    {
                        if (pbl.PushButton != pdb)
                        {
                            pbl.PushButton.PaintSelection = false;
                            pbl.PushButton.Refresh();
                            break;
                        }
                    }
                }


                pdb.Select();
                pdb.Refresh();
            }
        }

        void pdb_KeyUp(object sender, KeyEventArgs e)
        {
            PushDownButton pdb = sender as PushDownButton;

            switch (e.KeyCode)
            {
                // Return launches the program only when the focused button is checked, then
                // unchecks it.
                case Keys.Return:
                    if (null == pdb)
                        return;
                    if (pdb.Checked)
                    {
                        pdb.Select();
                        pdb.Refresh();
                        StartProgram(pdb);
                        pdb.Checked = false;
                    }
                    break;
            }
        }

        void pdb_MouseUp(object sender, MouseEventArgs e)
        {
            PushDownButton pdb = sender as PushDownButton;

            if (null == pdb)
                return;

            if (pdb.Checked)
            {
                pdb.Select();
                pdb.Refresh();

                // The program starts only if the mouse is released inside the button's bounds, so
                // dragging off the button cancels the launch; the button is unchecked in every
                // case.
                if (e.X >= 0 && e.X <= pdb.Width && e.Y >= 0 && e.Y <= pdb.Height)
                {
                    StartProgram(pdb);
                }
            }
            pdb.Checked = false;
        }

        void pdb_OnSelection(object sender, EventArgs e)
        {
            PushDownButton pdb = sender as PushDownButton;

            // Scrolls both the button and its label into view, because they are in different
            // containers: the strip and the label panel below it.
            panel1.ScrollControlIntoView(pdb);
            panel1.ScrollControlIntoView(FindPushButtonLabel(pdb).LabelButton);
        }

        private PushButtonLabel FindPushButtonLabel(PushDownButton pushDownButton)
        {
            // Returns null when no entry has a button with that name, for example after the list
            // has been rebuilt.
            return listUtility.Find(
                                delegate(PushButtonLabel pbl)
                                {
                                    return pbl.PushButton.Name == pushDownButton.Name;
                                }
                               );
        }

        /// <summary>
        /// Matches entries by the full path of their FileInfo tag.
        /// </summary>
        private PushButtonLabel FindPushButtonLabel(FileInfo tag)
        {
            return listUtility.Find(
                                delegate(PushButtonLabel pbl)
                                {
                                    return ((FileInfo)pbl.Tag).FullName == tag.FullName;
                                }
                               );
        }



        /// <summary>
        /// Clicks on strips, labels or the background move focus to the scroll panel.
        /// </summary>
        private void SetFocusOnPanel(object sender, EventArgs e)
        {
            panel1.Focus();
        }

        private void panel1_Click(object sender, EventArgs e)
        {
            SetFocusOnPanel(sender, e);
        }

        private void ProgramsPage_Resize(object sender, EventArgs e)
        {
            this.SuspendLayout();
            // Each resize rebuilds the whole list, so the folders, the EEPROM sections and the
            // process list are read again, and row breaks follow the new width.
            ShowProgramsList();
            this.ResumeLayout();
        }
    }




}
