/*
 * Runs a three-step wizard that installs one of a fixed list of VPN clients and then reboots.
 * ContinueButton_Click moves activeStep from Welcome to Select to Install. The list handler sets
 * selectedProduct, which every later step reads. The Install step calls the displayed kit's
 * Install delegate (InstallStandardVpn, InstallNetworkConnectVpn or InstallCiscoVpn), which checks
 * the chosen kit with CheckInstallationKit and runs it. It then commits the product's files
 * through fbwfmgr.exe and reboots, or re-enables the interface if the kit is rejected. The
 * constructor first extracts embedded tools to disk, including 7za.exe, which is used to unpack
 * the Cisco kit.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Threading;
using Ralsanex.Selnerix.VpnInstaller.Properties;
using System.Management;
using System.Linq;
using Microsoft.Deployment.WindowsInstaller;
using System.Globalization;

namespace Ralsanex.Selnerix.VpnInstaller
{
    public partial class MainForm : Form
    {
        #region Steps enum
        /// <summary>
        /// Wizard stages walked strictly in declaration order by ContinueButton_Click; activeStep
        /// starts at Welcome because that is the enum's zero value and the field is never assigned
        /// in the constructor.
        /// </summary>
        private enum Step
        {
            Welcome,
            Select,
            Install
        }
        #endregion

        #region Private constants
        /// <summary>
        /// The complete reference to newdev.dll file.
        /// </summary>
        const string NewDevFile = @"c:\windows\system32\newdev.dll";
        /// <summary>
        /// The complete reference to grpconv.exe file.
        /// </summary>
        const string GrpConvFile = @"c:\windows\system32\grpconv.exe";
        /// <summary>
        /// The name of the embedded resource, containing the newdev.dll file.
        /// </summary>
        const string NewDevFileResourceName = "Ralsanex.Selnerix.VpnInstaller.Resources.newdev.dll";
        /// <summary>
        /// The name of the embedded resource, containing the grpconv.exe file.
        /// </summary>
        const string GrpConvFileResourceName = "Ralsanex.Selnerix.VpnInstaller.Resources.grpconv.exe";
        /// <summary>
        /// The name of the embedded resource, containing the 7za.exe file.
        /// </summary>
        const string SevenZipFileResourceName = "Ralsanex.Selnerix.VpnInstaller.Resources.7za.exe";
        /// <summary>
        /// The file name of the extracted 7-Zip executable.
        /// </summary>
        const string SevenZipFileName = "7za.exe";
        /// <summary>
        /// The place in the Windows XP Embedded image where the Cisco VPN
        /// driver files are stored.
        /// </summary>
        const string CiscoVpnFilesLocation = @"Deterministic Networks\DNE";
        #endregion

        #region Instance fields
        /// <summary>
        /// Contains the current step.
        /// </summary>
        private Step activeStep;
        /// <summary>
        /// Path of the temporary directory used by the application.
        /// </summary>
        private string applicationTempPath = string.Empty;
        /// <summary>
        /// Contains the list of products to install.
        /// </summary>
        private List<Product> products;
        /// <summary>
        /// The product selected by the user.
        /// </summary>
        private Product selectedProduct;
        #endregion

        /// <summary>
        /// Initializes a new instance of the MainForm class.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because each kit stores a reference to
            // InstallType1Panel or InstallType2Panel, which would still be null before the
            // designer code runs.
            ConfigurateProductList();

            ContinueButton.Text = Resources.ContinueButtonText;
            ContinueButton.Enabled = true;
            OpenFileDialog.Title = Resources.OpenFileDialogTitle;

            // Steps are switched by bringing a panel to the front of the z-order rather than by
            // hiding the others, so every step panel stays in the form's Controls collection.
            WelcomePanel.BringToFront();
            // Only a path is computed here; the folder itself is created by
            // ExtractAssemblyResource below, since that method creates any missing destination
            // directory.
            applicationTempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // FileMode.Create in ExtractAssemblyResource overwrites any existing copy in the
            // system directory, and a missing resource or a write failure throws out of the
            // constructor, so the form is never shown.
            ExtractAssemblyResource(NewDevFileResourceName, NewDevFile);
            ExtractAssemblyResource(GrpConvFileResourceName, GrpConvFile);
            // 7za.exe lands in the random temp folder, and InstallCiscoVpn later finds it again by
            // combining applicationTempPath with SevenZipFileName.
            ExtractAssemblyResource(SevenZipFileResourceName, Path.Combine(applicationTempPath, SevenZipFileName));
            // Filter strings alternate description and pattern separated by '|'; the appended
            // '|*.*' supplies the pattern for the final description segment of the resource text.
            OpenFileDialog.Filter = Resources.OpenFileDialogFilter + "|*.*";
        }

        #region Private methods

        /// <summary>
        /// Reboot the computer.
        /// </summary>
        private static void Reboot()
        {
            // Asks WMI's Win32_OperatingSystem class to restart the machine; FinalizeInstallation
            // calls this only after the files have been committed.
            ManagementClass os = new ManagementClass("Win32_OperatingSystem");
            os.Get();
            // The shutdown method needs the caller's shutdown privilege enabled on the connection,
            // which this option requests before any method is invoked.
            os.Scope.Options.EnablePrivileges = true;
            ManagementBaseObject inParams = os.GetMethodParameters("Win32Shutdown");
            inParams["Flags"] = "2"; // Reboot
            inParams["Reserved"] = "0";
            // The same input parameters are sent to every operating-system instance returned; a
            // local machine normally reports a single one.
            foreach (ManagementObject obj in os.GetInstances())
            {
                obj.InvokeMethod("Win32Shutdown", inParams, null);
            }
        }

        /// <summary>
        /// Initialize the product select panel.
        /// </summary>
        private void InitializeSelectPanel()
        {
            // Rebuilds the list from scratch, so calling it again does not duplicate entries.
            this.productListView.Clear();
            foreach (Product product in this.products)
            {
                foreach (InstallationKit kit in product.InstallationKits)
                {
                    if (kit.DisplayedInstallKit)
                    {
                        // Only kits flagged as displayed become items, and each item is tagged
                        // with its whole Product, so the selection handler gets the product rather
                        // than the kit. The designer's ascending Sorting orders items by display
                        // name, not by list order.
                        ListViewItem item = this.productListView.Items.Add(kit.DisplayName);
                        item.Tag = product;
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves the displayed installation kit of a product.
        /// </summary>
        /// <param name="installationKits">The installation kits of the product.</param>
        /// <returns>The final user selected installation kit.</returns>
        private InstallationKit FindDisplayedKit(List<InstallationKit> installationKits)
        {
            // Picks the first kit flagged as displayed; in the configured list that is always the
            // kit at index 0 of each product.
            var enumerableInstallationKit =
                    from t in installationKits
                    where t.DisplayedInstallKit == true
                    select t;

            // First throws InvalidOperationException when no kit is flagged, so every product must
            // carry at least one displayed kit.
            return enumerableInstallationKit.First();
        }

        /// <summary>
        /// Contructs a list of supported products, and their installation kit package.
        /// </summary>
        private void ConfigurateProductList()
        {
            // Builds the five supported products. Each displayed kit holds the expected product
            // name and version that CheckInstallationKit compares against, the msiexec argument
            // template, the install routine, the panel to show and the function that reads the
            // kit's metadata.
            var p1 = new Product();
            p1.InstallationKits = new List<InstallationKit>(1);
            // Install and ObtainProductInformations are bound to instance methods of this form, so
            // a kit's routines work on this form's text boxes and selectedProduct.
            p1.InstallationKits.Add(new InstallationKit
            {
                DisplayName = "Cisco AnyConnect VPN Client 2.4",
                Name = "Cisco AnyConnect VPN Client",
                Version = "2.4.1012",
                DisplayedInstallKit = true,
                InformationMessage = Resources.StandardInformationMessage,
                Arguments = "/i \"{0}\" NOINSTALLACTIVEX=1",
                Install = InstallStandardVpn,
                Panel = this.InstallType1Panel,
                ObtainProductInformations = GetInformationOnStandardInstallKit
            });
            // These paths are later passed one by one to fbwfmgr.exe; each must start with a drive
            // letter and colon, because CommitFileWithWriteFiler splits on the colon.
            p1.CommittedFiles = new List<string>(2);
            p1.CommittedFiles.Add(@"C:\Windows\System32\drivers\vpnva.sys");
            p1.CommittedFiles.Add(@"C:\Windows\System32\vpnevents.dll");

            var p2 = new Product();
            p2.InstallationKits = new List<InstallationKit>(1);
            p2.InstallationKits.Add(new InstallationKit
            {
                DisplayName = "Cisco AnyConnect VPN Client 2.5",
                Name = "Cisco AnyConnect VPN Client",
                Version = "2.5.3055",
                DisplayedInstallKit = true,
                InformationMessage = Resources.StandardInformationMessage,
                Arguments = "/i \"{0}\" NOINSTALLACTIVEX=1",
                Install = InstallStandardVpn,
                Panel = this.InstallType1Panel,
                ObtainProductInformations = GetInformationOnStandardInstallKit
            });
            p2.CommittedFiles = new List<string>(4);
            p2.CommittedFiles.Add(@"C:\Windows\System32\drivers\vpnva.sys");
            p2.CommittedFiles.Add(@"C:\Windows\System32\vpnevents.dll");
            p2.CommittedFiles.Add(@"C:\Windows\System32\vpncategories.dll");

            var p3 = new Product();
            p3.InstallationKits = new List<InstallationKit>(1);
            // Arguments is left unset because ExecuteCiscoVpnInstallationKit does not pass
            // arguments to the setup program.
            p3.InstallationKits.Add(new InstallationKit
            {
                DisplayName = "Cisco Systems VPN Client 5.0",
                Name = "Cisco Systems VPN Client 5.0.07.0410",
                Version = "5.0.7",
                DisplayedInstallKit = true,
                InformationMessage = Resources.StandardInformationMessage,
                Install = InstallCiscoVpn,
                Panel = this.InstallType1Panel,
                ObtainProductInformations = GetInformationOnStandardInstallKit
            });
            p3.CommittedFiles = new List<string>(12);
            p3.CommittedFiles.Add(@"C:\Windows\System32\drivers\CVPNDRVA.sys");
            p3.CommittedFiles.Add(@"C:\Windows\System32\drivers\dne2000.sys");
            p3.CommittedFiles.Add(@"C:\Windows\System32\drivers\CVirtA.sys");
            p3.CommittedFiles.Add(@"C:\Windows\System32\vpnapi.dll");
            p3.CommittedFiles.Add(@"C:\Windows\System32\vsdata.dll");
            p3.CommittedFiles.Add(@"C:\Windows\System32\vsinit.dll");
            p3.CommittedFiles.Add(@"C:\Windows\System32\vsdatant.sys");
            p3.CommittedFiles.Add(@"C:\Windows\System32\CSGina.dll");
            p3.CommittedFiles.Add(@"C:\Windows\System32\comcat.dll");
            p3.CommittedFiles.Add(@"C:\Windows\System32\dneinobj.dll");

            var p4 = new Product();
            p4.InstallationKits = new List<InstallationKit>(1);
            p4.InstallationKits.Add(new InstallationKit
            {
                DisplayName = "Check Point VPN E75.10",
                Name = "Check Point VPN",
                Version = "75.10.0",
                DisplayedInstallKit = true,
                InformationMessage = Resources.StandardInformationMessage,
                Arguments = "/i \"{0}\"",
                Install = InstallStandardVpn,
                Panel = this.InstallType1Panel,
                ObtainProductInformations = GetInformationOnStandardInstallKit
            });
            p4.CommittedFiles = new List<string>(6);
            p4.CommittedFiles.Add(@"C:\Windows\System32\drivers\vnaap.sys");
            p4.CommittedFiles.Add(@"C:\Windows\System32\epcginashim_user64.dll");
            p4.CommittedFiles.Add(@"C:\Windows\System32\CPEPC_PLAP.dll");
            p4.CommittedFiles.Add(@"C:\Windows\System32\epcginashim.dll");
            p4.CommittedFiles.Add(@"C:\Windows\System32\CPEPC_PLAP_user64.dll");
            p4.CommittedFiles.Add(@"C:\Windows\System32\vnaap_coinstall.dll");

            var p5 = new Product();
            p5.InstallationKits = new List<InstallationKit>(2);
            p5.InstallationKits.Add(new InstallationKit
            {
                DisplayName = "Juniper Network Connect 7.1",
                Name = "Juniper Installer Service",
                Version = "7.1.0.18671",
                DisplayedInstallKit = true,
                InformationMessage = Resources.JuniperInformationMessage,
                Arguments = "/i \"{0}\"",
                Install = InstallNetworkConnectVpn,
                Panel = this.InstallType2Panel,
                ObtainProductInformations = GetInformationOnStandardInstallKit
            });
            // Second kit of the Juniper product: it is not flagged for display and has no Install,
            // Panel or metadata reader. InstallNetworkConnectVpn reaches it only by index 1 and
            // uses just its Arguments.
            p5.InstallationKits.Add(new InstallationKit
            {
                DisplayName = "Juniper Setup Service 7.1.0",
                Name = "Network Connect 7.1.0",
                Version = "7.1.0.18671",
                Arguments = "/i \"{0}\""
            });
            p5.CommittedFiles = new List<string>(14);
            p5.CommittedFiles.Add(@"C:\Windows\System32\dsNcCredProv.dll");
            p5.CommittedFiles.Add(@"C:\Windows\System32\dsNcSmartCardProv.dll");
            p5.CommittedFiles.Add(@"C:\Windows\System32\dsGinaLoader.dll");
            p5.CommittedFiles.Add(@"C:\Windows\System32\drivers\dsNcAdpt.sys");
            // The list order does not decide the display order, because the ListView sorts its
            // items.
            this.products = new List<Product> { p1, p2, p3, p4, p5 };
        }

        /// <summary>
        /// Commit sensible files to be persisted with a reboot.
        /// </summary>
        private void CommitFiles()
        {
            // Guard for direct calls; on the normal path selectedProduct was already set before
            // the Install step.
            if (this.selectedProduct == null)
            {
                throw new ArgumentNullException("this.selectedProduct", "Product not selected");
            }
            // Files are committed one at a time, each waiting for its own fbwfmgr.exe process, so
            // a timeout on one file stops the rest.
            foreach (string filename in this.selectedProduct.CommittedFiles)
            {
                CommitFileWithWriteFiler(filename);
            }
        }

        /// <summary>
        /// Checks is the file is present on the local disk.
        /// </summary>
        /// <param name="filename">Complete filename.</param>
        /// <returns>True if the file is persent on the local disk.</returns>
        private bool IsLocalFile(string filename)
        {
            // For example, "D:\kits\vpn.msi" gives "D:\", which is the Name format DriveInfo uses;
            // a UNC path gives "\\server\share" and matches no drive.
            string currentDrive = Path.GetPathRoot(filename);
            // The comparison is case-sensitive, so a root written as "d:\" would not match a drive
            // named "D:\"; only fixed drives count, which excludes network, removable and optical
            // drives.
            var query =
                    from d in DriveInfo.GetDrives()
                    where string.Compare(d.Name, currentDrive, false) == 0 && d.DriveType == DriveType.Fixed
                    select d;

            // Drive names are unique, so a count of one means the path's root is a fixed local
            // drive; existence of the file itself is not checked.
            return query.Count() == 1;
        }

        /// <summary>
        /// Scan installation file extension used to choose the right informations querying
        /// method.
        /// </summary>
        /// <param name="filename">Complete path of the installation file.</param>
        /// <param name="productName">Product name obtained from the installation file.</param>
        /// <param name="productVersion">Product version obtained from the installation file.</param>
        private void GetInformationOnStandardInstallKit(string filename, out string productName, out string productVersion)
        {
            // Lower-casing lets ".MSI" and ".Exe" take the same branches as their lower-case
            // forms.
            string fileExtension = new FileInfo(filename).Extension.ToLower();
            switch (fileExtension)
            {
                case ".exe":
                    GetInformationOnExeInstallKit(filename, out productName, out productVersion);
                    break;
                case ".msi":
                    GetInformationOnMsiInstallKit(filename, out productName, out productVersion);
                    break;
                default:
                    // VpnInstallerException is the one type CheckInstallationKit turns into an
                    // error box and a false result, so an unsupported extension is reported to the
                    // user rather than thrown out of the click handler.
                    throw new VpnInstallerException(Resources.BadFilenameExtensionError);
            }
        }

        /// <summary>
        /// Obtains the product name and version from the MSI database.
        /// </summary>
        /// <param name="filename">Complete path of the installation file.</param>
        /// <param name="productName">Product name obtained from the installation file.</param>
        /// <param name="productVersion">Product version obtained from the installation file.</param>
        private void GetInformationOnMsiInstallKit(string filename, out string productName, out string productVersion)
        {
            // The version-resource values are only provisional; both are overwritten below from
            // the MSI Property table when those queries succeed.
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(filename);
            productName = fileVersionInfo.ProductName;
            productVersion = fileVersionInfo.ProductVersion;

            var database = new Database(filename, DatabaseOpenMode.ReadOnly);

            // Reads the Value column of the Property row named ProductName; the Record(0) carries
            // no parameters because the query has no placeholders. Each returned value is cast to
            // string.
            var enumerable = database.ExecuteQuery("SELECT `Value` FROM `Property` WHERE `Property` = 'ProductName'", new Record(0)).Cast<string>();
            // Exactly one row is required; a plain Exception is thrown otherwise, and
            // CheckInstallationKit does not catch it, so it leaves the click handler.
            if (enumerable.Count() != 1)
            {
                throw new Exception("Impossible to access property 'ProductName' in MSI file.");
            }
            productName = enumerable.First();

            enumerable = database.ExecuteQuery("SELECT `Value` FROM `Property` WHERE `Property` = 'ProductVersion'", new Record(0)).Cast<string>();
            if (enumerable.Count() != 1)
            {
                throw new Exception("Impossible to access property 'ProductVersion' in MSI file.");
            }
            productVersion = enumerable.First();
        }

        /// <summary>
        /// Obtains the product name and version from the EXE file properties.
        /// </summary>
        /// <param name="filename">Complete path of the installation file.</param>
        /// <param name="productName">Product name obtained from the installation file.</param>
        /// <param name="productVersion">Product version obtained from the installation file.</param>
        private void GetInformationOnExeInstallKit(string filename, out string productName, out string productVersion)
        {
            // EXE kits rely solely on the file's version resource; a file without one yields null
            // name and version, which then fail the name check in CheckInstallationKit.
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(filename);
            productName = fileVersionInfo.ProductName;
            productVersion = fileVersionInfo.ProductVersion;
        }

        #endregion

        #region Event handlers
        /// <summary>
        /// Process a click on the continue button.
        /// </summary>
        /// <param name="sender">Emiter of the event.</param>
        /// <param name="e">Unused</param>
        private void ContinueButton_Click(object sender, EventArgs e)
        {
            switch (this.activeStep)
            {
                // Continue stays disabled on the selection page until
                // ProductListView_SelectedIndexChanged sees a selected item.
                case Step.Welcome:
                    this.ContinueButton.Enabled = false;
                    InitializeSelectPanel();
                    this.activeStep = Step.Select;
                    this.SelectPanel.BringToFront();
                    break;
                case Step.Select:
                    // Relies on selectedProduct having been set by the list handler, which is the
                    // only place that enables Continue on this page. For example, choosing "Check
                    // Point VPN E75.10" appends " - Check Point VPN E75.10" to the window title.
                    this.Text = this.Text + " - " + FindDisplayedKit(selectedProduct.InstallationKits).DisplayName;
                    InstallationKit kit = FindDisplayedKit(selectedProduct.InstallationKits);
                    // The message goes to the type-1 label whatever panel the kit uses.
                    this.InstallType1InstructionLabel.Text = kit.InformationMessage;
                    kit.Panel.BringToFront();
                    // Continue is disabled again until a browse handler has a path in place for
                    // every kit file the panel asks for.
                    this.ContinueButton.Text = Resources.LaunchButtonText;
                    this.ContinueButton.Enabled = false;
                    this.activeStep = Step.Install;
                    break;
                case Step.Install:
                    if (this.selectedProduct == null)
                    {
                        throw new ArgumentNullException("this.selectedProduct", "Product not selected");
                    }
                    // The interface is disabled before the install routine runs; the routine
                    // re-enables it only when the kit is rejected, and otherwise exits the
                    // application.
                    ToggleInterface(false);
                    // Dispatches through the kit's delegate, so the same button drives standard,
                    // two-file and Cisco installs.
                    FindDisplayedKit(this.selectedProduct.InstallationKits).Install();
                    break;
                default:
                    throw new Exception("Impossible application step.");
            }
        }

        /// <summary>
        /// Process a click on the continue button, when installing the Juniper VPN client.
        /// This method should be indirectly called from ContinueButton_Click.
        /// </summary>
        private void InstallNetworkConnectVpn()
        {
            this.ContinueButton.Enabled = false;
            this.SpecificCancelButton.Enabled = false;
            // Only the first file is checked against kit 0; the second file is run with kit 1's
            // arguments without a name or version check.
            if (CheckInstallationKit(InstallType2Filename1Text.Text, this.selectedProduct.InstallationKits[0]))
            {
                ExecuteInstallationKit(InstallType2Filename1Text.Text, this.selectedProduct.InstallationKits[0].Arguments);
                // Runs only after the first installer process has exited, so the two packages are
                // installed strictly one after the other.
                ExecuteInstallationKit(InstallType2Filename2Text.Text, this.selectedProduct.InstallationKits[1].Arguments);
                FinalizeInstallation();
                Application.Exit();
            }
            else
            {
                ToggleInterface(true);
            }
        }

        /// <summary>
        /// Contextualized standard installation routine.
        /// </summary>
        private void InstallStandardVpn()
        {
            this.ContinueButton.Enabled = false;
            this.SpecificCancelButton.Enabled = false;
            if (CheckInstallationKit(InstallType1Filename1Text.Text, this.selectedProduct.InstallationKits[0]))
            {
                // The kit path is taken from the text box as entered; IsLocalFile was checked only
                // when it was filled through the browse dialog.
                ExecuteInstallationKit(InstallType1Filename1Text.Text, this.selectedProduct.InstallationKits[0].Arguments);
                FinalizeInstallation();
                Application.Exit();
            }
            else
            {
                ToggleInterface(true);
            }
        }

        /// <summary>
        /// Prepares the installation for Cisco VPN.
        /// </summary>
        private void InstallCiscoVpn()
        {
            this.ContinueButton.Enabled = false;
            this.SpecificCancelButton.Enabled = false;

            // A fresh random subfolder of the temp path keeps each extraction apart from earlier
            // runs and from 7za.exe itself.
            string destinationDirectory = Path.Combine(this.applicationTempPath, Path.GetRandomFileName());
            // destinationDirectory is already rooted, so Path.Combine returns it unchanged and
            // extraction goes into that subfolder. A 7-Zip timeout throws out of this method
            // before any check runs.
            DecompressFile(
                    Path.Combine(this.applicationTempPath, SevenZipFileName),
                    InstallType1Filename1Text.Text,
                    Path.Combine(this.applicationTempPath, destinationDirectory));

            // The archive must hold exactly one MSI at its top level; with zero or several, the
            // user is told and the interface re-enabled.
            string[] installKitPath = Directory.GetFiles(destinationDirectory, "*.msi", SearchOption.TopDirectoryOnly);
            if (installKitPath.Count() != 1)
            {
                MessageBox.Show(Resources.NotFoundMsiFileError,
                        Resources.MessageBoxErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                ToggleInterface(true);
                return;
            }

            // GetFiles returns full paths, so combining with destinationDirectory yields
            // installKitPath[0] itself; the MSI is used only to validate name and version.
            if (CheckInstallationKit(Path.Combine(destinationDirectory, installKitPath[0]), this.selectedProduct.InstallationKits[0]))
            {

                // The extracted vpnclient_setup.exe is run instead of the MSI, while the watcher
                // loop copies driver files during setup.
                ExecuteCiscoVpnInstallationKit(Path.Combine(destinationDirectory, "vpnclient_setup.exe"), this.selectedProduct.InstallationKits[0].Arguments);
                FinalizeInstallation();
                Application.Exit();
            }
            else
            {
                ToggleInterface(true);
            }
        }

        /// <summary>
        /// Prepares and executes an installation file with a specified set of arguments.
        /// </summary>
        /// <param name="filename">The complete path of the installation file.</param>
        /// <param name="arguments">An argument string, containing a {0} element.</param>
        private void ExecuteInstallationKit(string filename, string arguments)
        {
            // Chooses the program from the extension: an .exe is started directly with no
            // arguments, and an .msi is run through msiexec with the kit's template, e.g. "/i
            // \"{0}\"" and "D:\kits\a.msi" give /i "D:\kits\a.msi".
            var process = new Process();
            string fileExtension = new FileInfo(filename).Extension.ToLower();
            switch (fileExtension)
            {
                case ".exe":
                    process.StartInfo.FileName = filename;
                    break;
                case ".msi":
                    process.StartInfo.FileName = @"C:\Windows\System32\msiexec.exe";
                    process.StartInfo.Arguments = string.Format(arguments, filename);
                    break;
                default:
                    // A plain Exception here is not caught by any caller and leaves the click
                    // handler.
                    throw new Exception(string.Format(
                        Resources.InvalidFileExtensionError, filename));
            }
            process.Start();
            // Polls every 500 ms and pumps the message loop so the form keeps repainting while the
            // installer runs; there is no timeout, so this waits as long as the installer runs.
            do
            {
                Thread.Sleep(500);
                Application.DoEvents();
            } while (!process.HasExited);
        }

        /// <summary>
        /// Process the Cisco vpn installation.
        /// </summary>
        /// <param name="filename">The complete path of the setup program.</param>
        /// <param name="arguments">Arguments of the installation kit (not passed to the setup program).</param>
        private void ExecuteCiscoVpnInstallationKit(string filename, string arguments)
        {
            var process = new Process();
            process.StartInfo.FileName = filename;
            process.Start();
            // The shorter 50 ms interval lets CheckForCiscoVpnFiles copy the DNE files into place
            // soon after the installer writes them.
            do
            {
                Thread.Sleep(50);
                CheckForCiscoVpnFiles();
                Application.DoEvents();
            } while (!process.HasExited);
        }

        /// <summary>
        /// Finalize the installation by force image persistence and restart.
        /// </summary>
        private void FinalizeInstallation()
        {
            // Order matters: files are committed before the reboot is requested, otherwise the
            // reboot would come before their commit.
            CommitFiles();
            Reboot();
            Application.Exit();
        }

        /// <summary>
        /// Process a click on the cancel button.
        /// </summary>
        /// <param name="sender">Emiter of the event.</param>
        /// <param name="e">Unused.</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Exits without committing or rebooting; the constructor's extracted files are left in
            // place.
            Application.Exit();
        }

        /// <summary>
        /// Checks the name and version of an installation file, showing an error message when they don't match.
        /// </summary>
        /// <param name="filename">Complete path of the file to check.</param>
        /// <param name="kit">The expected installation kit.</param>
        /// <returns>True if the installation kit is valid</returns>
        private bool CheckInstallationKit(string filename, InstallationKit kit)
        {
            // Returns true only when both name and version match; any mismatch shows the resource
            // error text and returns false instead of throwing.
            var result = true;
            string productName, productVersion;
            try
            {
                // Each kit supplies its own metadata reader, and the standard reader dispatches on
                // the file extension.
                kit.ObtainProductInformations(filename, out productName, out productVersion);

                // Ordinal, case-sensitive comparison, so "Check Point VPN" does not match "check
                // point vpn".
                if (!string.Equals(productName, kit.Name))
                {
                    throw new VpnInstallerException(Resources.BadInstallationKitNameError);
                }

                // A version string Version cannot parse throws an exception other than
                // VpnInstallerException, which the catch below does not handle.
                var fileVersion = new Version(productVersion);
                var expectedVersion = new Version(kit.Version);
                // Only major and minor are compared: against kit "2.4.1012", a file at "2.4.2000"
                // passes while "2.5.3055" fails on the minor number.
                if (fileVersion.Major != expectedVersion.Major ||
                        fileVersion.Minor != expectedVersion.Minor)
                {
                    throw new VpnInstallerException(Resources.BadInstallationKitVersionError);
                }
            }
            catch (VpnInstallerException ex)
            {
                // Only VpnInstallerException is handled here; the out values are cleared but not
                // returned.
                result = false;
                productName = string.Empty;
                productVersion = string.Empty;
                MessageBox.Show(ex.Message, Resources.MessageBoxErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        /// <summary>
        /// Extract an assembly resource to the filesystem.
        /// </summary>
        /// <param name="name">Resource complete name.</param>
        /// <param name="path">Path to the destination file.</param>
        private void ExtractAssemblyResource(string name, string path)
        {
            // Resource names are case-sensitive manifest names; a missing one gives a null stream,
            // reported as FileNotFoundException carrying the name.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            {
                if (stream == null)
                {
                    throw new FileNotFoundException(name);
                }

                // Creates the whole directory chain if needed, which is what brings
                // applicationTempPath into existence.
                if (!Directory.Exists(Path.GetDirectoryName(path)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                }

                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // FileMode.Create truncates an existing file, so a re-run overwrites the
                    // earlier copy.
                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {
                        using (BinaryWriter writer = new BinaryWriter(fs))
                        {
                            // The whole resource is read into one buffer sized from the stream
                            // length with a single Read call and written out in one go.
                            byte[] data = new byte[stream.Length];
                            stream.Read(data, 0, data.Length);
                            writer.Write(data);
                            reader.Close();
                            writer.Close();
                        }
                    }
                }
                stream.Close();
            }
        }

        private void ProductListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Continue is enabled first and disabled again below when the event reports an empty
            // selection, which happens between one selection and the next.
            this.ContinueButton.Enabled = true;
            ListView current = (ListView)sender;
            if (current.SelectedItems.Count != 0)
            {
                // The list allows only one selected item, so index 0 is the chosen item; its Tag
                // is the Product set in InitializeSelectPanel.
                this.selectedProduct = (Product)current.SelectedItems[0].Tag;
            }
            else
            {
                this.selectedProduct = null;
                this.ContinueButton.Enabled = false;
            }
        }

        private void InstallType2Browse1_Click(object sender, EventArgs e)
        {
            // Prefills the dialog with the current path so the dialog starts on the previous
            // choice.
            this.OpenFileDialog.FileName = this.InstallType2Filename1Text.Text;
            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // A file chosen on a network, removable or optical drive is refused and the box is
                // cleared, which also disables Continue below.
                if (IsLocalFile(OpenFileDialog.FileName))
                {
                    this.InstallType2Filename1Text.Text = OpenFileDialog.FileName;
                }
                else
                {
                    MessageBox.Show(
                            Resources.InstallFileNotPresentOnLocalDisk,
                            Resources.MessageBoxErrorTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    this.InstallType2Filename1Text.Text = string.Empty;
                }
            }
            // Recomputed even when the dialog was cancelled; both Juniper paths must be non-empty
            // before Continue is enabled.
            this.ContinueButton.Enabled =
                    !string.IsNullOrEmpty(this.InstallType2Filename1Text.Text) &&
                    !string.IsNullOrEmpty(this.InstallType2Filename2Text.Text);
        }

        private void InstallType2Browse2_Click(object sender, EventArgs e)
        {
            this.OpenFileDialog.FileName = this.InstallType2Filename2Text.Text;
            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (IsLocalFile(OpenFileDialog.FileName))
                {
                    this.InstallType2Filename2Text.Text = OpenFileDialog.FileName;
                }
                else
                {
                    MessageBox.Show(
                            Resources.InstallFileNotPresentOnLocalDisk,
                            Resources.MessageBoxErrorTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    this.InstallType2Filename2Text.Text = string.Empty;
                }
            }
            this.ContinueButton.Enabled =
                    !string.IsNullOrEmpty(this.InstallType2Filename1Text.Text) &&
                    !string.IsNullOrEmpty(this.InstallType2Filename2Text.Text);
        }

        private void InstallType1Browse1_Click(object sender, EventArgs e)
        {
            this.OpenFileDialog.FileName = this.InstallType1Filename1Text.Text;
            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (IsLocalFile(OpenFileDialog.FileName))
                {
                    this.InstallType1Filename1Text.Text = OpenFileDialog.FileName;
                }
                else
                {
                    MessageBox.Show(
                            Resources.InstallFileNotPresentOnLocalDisk,
                            Resources.MessageBoxErrorTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    this.InstallType1Filename1Text.Text = string.Empty;
                }
            }
            // A single path is enough for type-1 kits; clearing it after a refused file disables
            // Continue.
            this.ContinueButton.Enabled = !string.IsNullOrEmpty(this.InstallType1Filename1Text.Text);
        }

        private void DecompressFile(string sevenZipPath, string source, string destination)
        {
            var process = new Process();
            if (!Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            // 7-Zip's "e" extracts every file flat without folder structure, "-aoa" overwrites
            // existing files without prompting, and -o names the output folder with no space after
            // the switch.
            process.StartInfo.Arguments = string.Format(
                    "e -aoa \"{0}\" -o\"{1}\"",
                    source,
                    destination);
            process.StartInfo.FileName = sevenZipPath;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.Start();
            // The five-minute limit counts wall-clock time from start; with 500 ms polls that is
            // about 600 checks before the timeout exception is thrown.
            var start = DateTime.Now;
            do
            {
                Thread.Sleep(500);
                Application.DoEvents();
                TimeSpan duration = DateTime.Now.Subtract(start);
                if (duration.TotalMinutes >= 5)
                {
                    throw new Exception(Resources.DecompressFileTimeOutException);
                }
            } while (!process.HasExited);
        }

        private void CommitFileWithWriteFiler(string filename)
        {
            var process = new Process();
            // The path after the drive colon is appended to a fixed "C:", e.g.
            // "C:\Windows\System32\vpnevents.dll" becomes /Commit C:
            // \Windows\System32\vpnevents.dll, so the drive letter of the input is not used.
            process.StartInfo.Arguments = string.Format(
                    "/Commit {0} {1}",
                    "C:", filename.Split(Path.VolumeSeparatorChar)[1]);
            // fbwfmgr.exe is run directly with no window, because UseShellExecute is off.
            process.StartInfo.FileName = @"C:\Windows\System32\fbwfmgr.exe";
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.UseShellExecute = false;
            process.Start();
            // Same five-minute wall-clock limit as extraction, polled every 200 ms; the timeout
            // exception stops CommitFiles before the remaining files are committed.
            var start = DateTime.Now;
            do
            {
                Thread.Sleep(200);
                Application.DoEvents();
                TimeSpan duration = DateTime.Now.Subtract(start);
                if (duration.TotalMinutes >= 5)
                {
                    throw new Exception(Resources.WriteFilerTimeOutException);
                }
            } while (!process.HasExited);
        }

        private void CheckForCiscoVpnFiles()
        {
            // Copies Dneinobj.dll and Dne2000.sys from Common Files\Deterministic Networks\DNE
            // into the %SystemRoot% folder, each only when the copy is missing there and the
            // source already exists. Any exception is swallowed so a failed attempt is simply
            // retried on the next poll.
            try
            {
                if (!File.Exists(Path.Combine(Environment.GetEnvironmentVariable("SystemRoot"), "Dneinobj.dll")))
                {
                    if (File.Exists(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), CiscoVpnFilesLocation), "Dneinobj.dll")))
                    {
                        File.Copy(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), CiscoVpnFilesLocation), "Dneinobj.dll"), Path.Combine(Environment.GetEnvironmentVariable("SystemRoot"), "Dneinobj.dll"), true);
                    }
                }

                if (!File.Exists(Path.Combine(Environment.GetEnvironmentVariable("SystemRoot"), "Dne2000.sys")))
                {
                    if (File.Exists(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), CiscoVpnFilesLocation), "Dne2000.sys")))
                    {
                        File.Copy(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), CiscoVpnFilesLocation), "Dne2000.sys"), Path.Combine(Environment.GetEnvironmentVariable("SystemRoot"), "Dne2000.sys"), true);
                    }
                }
            }
            catch (Exception) { }
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            // Looks for VpnInstallation.chm under the startup folder, trying culture folders from
            // most to least specific: for fr-CA that is fr-CA, then the parent fr, then the
            // two-letter fr, then the three-letter fra, and finally the startup folder itself.
            string path = Application.StartupPath;
            string lang = CultureInfo.CurrentUICulture.Name;
            string localePath = Path.Combine(path, lang);
            string helpFile = Path.Combine(localePath, "VpnInstallation.chm");
            bool exists = File.Exists(helpFile);
            if (!exists)
            {
                lang = CultureInfo.CurrentUICulture.Parent.Name;
                localePath = Path.Combine(path, lang);
                helpFile = Path.Combine(localePath, "VpnInstallation.chm");
                exists = File.Exists(helpFile);
            }
            if (!exists)
            {
                lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                localePath = Path.Combine(path, lang);
                helpFile = Path.Combine(localePath, "VpnInstallation.chm");
                exists = File.Exists(helpFile);
            }
            if (!exists)
            {
                lang = CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;
                localePath = Path.Combine(path, lang);
                helpFile = Path.Combine(localePath, "VpnInstallation.chm");
                exists = File.Exists(helpFile);
            }
            if (!exists)
            {
                helpFile = Path.Combine(path, "VpnInstallation.chm");
            }

            // Nothing happens when no help file exists; otherwise the file is opened through the
            // shell's file association.
            if (File.Exists(helpFile))
            {
                Process process = new Process();
                process.StartInfo.FileName = helpFile;
                process.Start();
            }
        }
        #endregion
        /// <summary>
        /// Enables or disables every input on both kit panels and both wizard buttons together;
        /// used to lock the form during installation and to unlock it after a rejected kit.
        /// </summary>
        private void ToggleInterface(bool enabled)
        {
            this.InstallType1Browse1.Enabled = enabled;
            this.InstallType1Filename1Text.Enabled = enabled;
            this.InstallType2Filename1Text.Enabled = enabled;
            this.InstallType2Filename2Text.Enabled = enabled;
            this.ContinueButton.Enabled = enabled;
            this.ContinueButton.Enabled = enabled;
            this.InstallType2Browse1.Enabled = enabled;
            this.InstallType2Browse2.Enabled = enabled;
            this.SpecificCancelButton.Enabled = enabled;
        }
    }
}
