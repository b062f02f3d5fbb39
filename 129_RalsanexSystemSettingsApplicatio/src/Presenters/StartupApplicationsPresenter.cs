/*
 * Detects attached modules, lists each module's applications and the utility shortcuts named in
 * the registry, and loads and saves which of them a view marks to start. Initialize must run
 * first: it stores the view and work context, creates the off-screen lists that the other methods
 * fill, and subscribes to MainView events. It then runs detection, which registers the product
 * catalog in the work context's services under "_productManifestCol" and reads it back. Item lists
 * are pushed to the view before saved checked states are restored on the view's own items.
 * Auto-start on AC is shown in three states, drawn from FTB1EC and PlatformEnvironment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ralsanex.Cfw;
using Ralsanex.Cfw.UI;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.SystemSettingsApplication.Views;
using System.Drawing;
using Ralsanex.SystemSettingsApplication.Properties;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.SystemSettingsApplication.Presenters
{
    public class StartupApplicationsPresenter : IStartupApplicationsPresenter, IInitializableStartupApplicationsPresenter
    {
        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE. The data of each value under it is read as the
        /// path of one utility shortcut; the value names themselves are not used.
        /// </summary>
        public static readonly string registryKeyUtilityApps = @"SOFTWARE\Ralsanex\Applications Shortcuts";

        Views.IStartupApplicationsView m_view;
        IWorkContext m_workContext;

        /// <summary>
        /// A new detector is created on each detection pass, and its catalog is copied into
        /// productManifestCol.
        /// </summary>
        private Detection _platformDetect;
        private ProductManifestCollection productManifestCol;
        /// <summary>
        /// Held for the whole detection pass, so two passes on different threads cannot interleave
        /// their unregister and register of the catalog.
        /// </summary>
        private readonly object _syncDetection = new object();

        /// <summary>
        /// Off-screen list that detection fills. Its items are passed to the view, and checked
        /// states are later read back from the view's own collections, not from here.
        /// </summary>
        private ListView listApplications; 
        /// <summary>
        /// Holds one entry per detected product. Its count and selected index decide whether an
        /// application list is built.
        /// </summary>
        private Ralsanex.Kernos.Windows.Forms.ListBox listModules;
        /// <summary>
        /// Replaced by a new ImageList on each application-list build. Image N belongs to the Nth
        /// application, and the field stays null until a module is found.
        /// </summary>
        ImageList imgAppIcons;
        /// <summary>
        /// Bound to listApplications in Initialize, so it reflects that list's current items; it is
        /// returned by GetModuleAppItems.
        /// </summary>
        ListView.ListViewItemCollection ModuleAppItems; 
        private string programFilesFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

        private ProductManifest currentProduct;

        /// <summary>
        /// Second source of the auto-start state. It is read when FTB1EC reports the option off,
        /// and pulsed when the option is turned off.
        /// </summary>
        PlatformEnvironment platformEnvironment = new PlatformEnvironment();
        /// <summary>
        /// Persistent store of the two startup collections: module applications and utility
        /// applications.
        /// </summary>
        readonly FTB1Configuration configuration = new FTB1Configuration();

        /// <summary>
        /// Off-screen icons and list for utility shortcuts. Each icon is also sent to the view, in
        /// the same order as the list items.
        /// </summary>
        ImageList imageListPrograms;
        ListView listPrograms;

        /// <summary>
        /// Call once, before any other member. The four MainView events are subscribed here, so a
        /// second call would add duplicate handlers.
        /// </summary>
        public void Initialize(IWorkContext workContext, Views.IStartupApplicationsView view)
        {
            m_workContext = workContext;
            m_view = view;

            MainView.Get(workContext).AutomaticLogonRequested += m_ViewChangeRequested;
            MainView.Get(workContext).DisplayAndSoundRequested += m_ViewChangeRequested;
            MainView.Get(workContext).RemoteSessionRequested += m_ViewChangeRequested;
            MainView.Get(workContext).ApplicationClosingRequested += m_ViewChangeRequested;

			
            // Same mapping as LoadAutoStartOnAC: Checked when FTB1EC has the option on,
            // Indeterminate when only PlatformEnvironment reports it active, Unchecked otherwise.
            if (m_workContext.Services.GetService<FTB1EC>().AutoStartOnAC)
			{
                m_view.SetAutoStartOnAC(CheckState.Checked);
			} 
			else 
			{
				if (platformEnvironment.AutoStartOnACActivated)
				{
					m_view.SetAutoStartOnAC(CheckState.Indeterminate);
				} 
				else 
				{
					m_view.SetAutoStartOnAC(CheckState.Unchecked);
				}
			}

            // The lists are created before StartDetection, because detection clears and fills
            // them.
            listApplications = new System.Windows.Forms.ListView();
            ModuleAppItems = new ListView.ListViewItemCollection(listApplications);
            listModules = new Ralsanex.Kernos.Windows.Forms.ListBox();
            imageListPrograms = new ImageList();
            listPrograms = new ListView();

            // Detection runs synchronously, so Initialize returns only after the catalog is read
            // and every list has been pushed to the view.
            StartDetection();

            updateControls();

        }

        /// <summary>
        /// Indeterminate matches neither case, so it writes nothing and both sources keep their
        /// current state.
        /// </summary>
        public void SaveAutoStartOnAC(CheckState checkState)
        {
			switch (checkState)
			{
                // Checked sets only FTB1EC; PlatformEnvironment is left as it was.
                case CheckState.Checked:
                    m_workContext.Services.GetService<FTB1EC>().AutoStartOnAC = true;
					break;
				case CheckState.Unchecked:
                    m_workContext.Services.GetService<FTB1EC>().AutoStartOnAC = false;
					// Disable EC with a pulse that does not occur during boot.
					platformEnvironment.AutoStartOnAC = true;
					// Order matters here: writing true first and false last leaves the platform
					// flag off once the pulse ends.
					platformEnvironment.AutoStartOnAC = false;

					break;
			}
        }

        /// <summary>
        /// Recomputed from both sources on every call rather than cached.
        /// </summary>
        public CheckState LoadAutoStartOnAC()
        {
            if (m_workContext.Services.GetService<FTB1EC>().AutoStartOnAC)
            {
				return CheckState.Checked;
            } 
            else 
            {
                if (platformEnvironment.AutoStartOnACActivated)
                {
                    return CheckState.Indeterminate;
                } 
                else 
                {
                    return CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Both getters read currentProduct, the first detected product. With no module detected it
        /// is null and these calls throw.
        /// </summary>
        public string GetModuleName()
        {
            return currentProduct.ModuleManifest.Name;
        }
        public string GetModuleSerial()
        {
            return currentProduct.ModuleManifest.SerialNumber;
        }

        /// <summary>
        /// Returns the icons from the latest application-list build, or null if no build has run.
        /// </summary>
        public ImageList GetModuleAppIcons()
        {
            return imgAppIcons;
        }
        public ListView.ListViewItemCollection GetModuleAppItems()
        {
            return ModuleAppItems;
        }

        /// <summary>
        /// Only ever checks boxes and never clears them. For each saved entry, every view item
        /// whose manifest equals the saved one is a candidate. Every item's Tag must be a
        /// ModuleApplication, or the cast throws. The cost is the number of saved entries times the
        /// number of items.
        /// </summary>
        public void LoadStartupAppsSettings()
        {

            if (configuration.StartupModuleApplicationCollection != null)
            {
                foreach (ModuleApplication ma in configuration.StartupModuleApplicationCollection)
                {
                    foreach (XListViewItem xLvItem in m_view.GetModuleAppsItemCollection())
                    {
                        if (((ModuleApplication)(xLvItem.Tag)).ApplicationManifest.Equals(ma.ApplicationManifest))
                        {
                            // A candidate is checked when its module address string parses to a
                            // non-null PnpDeviceAddress, or when its tag equals the saved entry
                            // itself.
                            if (PnpDeviceAddress.Parse(((ModuleApplication)(xLvItem.Tag)).ModuleAddress.ToString()) != null || xLvItem.Tag.Equals(ma))
                            {
                                xLvItem.Checked = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the saved collection with the checked items only, so unchecked items drop out
        /// of the configuration. Items whose Tag is not a ModuleApplication are skipped.
        /// </summary>
        public void SaveStartupAppsSettings()
        {
            ModuleApplicationCollection moduleAppCol = new ModuleApplicationCollection();
            ModuleApplication item;

            foreach (XListViewItem xLvItem in m_view.GetModuleAppsItemCollection())
            {
                if (xLvItem.Checked)
                {
                    item = xLvItem.Tag as ModuleApplication;
                    if (item != null)
                    {
                        moduleAppCol.Add(item);
                    }
                }
            }

            configuration.StartupModuleApplicationCollection = moduleAppCol;
        }

        /// <summary>
        /// A saved entry matches a view item when the item's FileInfo full path equals the
        /// manifest's FileName as an exact, case-sensitive string. Each item's Tag must be a
        /// FileInfo.
        /// </summary>
        public void LoadStartupUtilityAppsSettings()
        {
            if (configuration.StartupApplicationCollection != null)
            {
                foreach (ModuleApplication ma in configuration.StartupApplicationCollection)
                {
                    foreach (XListViewItem xLvItem in m_view.GetUtilityAppsItemCollection())
                    {
                        FileInfo fi = ((FileInfo)(xLvItem.Tag));
                        if (fi.FullName.Equals(ma.ApplicationManifest.FileName))
                        {
                            xLvItem.Checked = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each checked shortcut is saved as a ModuleApplication with a null module address and a
        /// manifest holding only the full file path. That path is what
        /// LoadStartupUtilityAppsSettings compares against.
        /// </summary>
        public void SaveStartupUtilityAppsSettings()
        {
            ModuleApplicationCollection moduleAppCol = new ModuleApplicationCollection();

            foreach (XListViewItem xLvItem in m_view.GetUtilityAppsItemCollection())
            {
                if (xLvItem.Checked)
                {
                    FileInfo fi = ((FileInfo)(xLvItem.Tag));
                    ApplicationManifest appMan = new ApplicationManifest();
                    appMan.FileName = fi.FullName;
                    ModuleApplication item = new ModuleApplication(null, appMan);
                    if (item != null)
                    {
                        moduleAppCol.Add(item);
                    }
                }
            }

            configuration.StartupApplicationCollection = moduleAppCol;
        }

        /// <summary>
        /// The order is required: DetectionDone reads the catalog that ThreadDetection registers.
        /// </summary>
        public void StartDetection()
        {
            ThreadDetection();
            DetectionDone();
        }
        /// <summary>
        /// The resume status lives in the work context's services as a bool named "bResumeStatus".
        /// SetResumeStatus replaces that registration rather than changing it in place.
        /// </summary>
        public bool GetResumeStatus() {
            return m_workContext.Services.GetService<bool>("bResumeStatus");
        }

        public void SetResumeStatus(bool value) {
            m_workContext.Services.UnregisterService("bResumeStatus");
            m_workContext.Services.RegisterService(value, typeof(bool), "bResumeStatus");
        }

        /// <summary>
        /// All three lists are cleared first, so a repeated pass does not append to old entries.
        /// The catalog is then taken from the services, which is the copy ThreadDetection
        /// registered.
        /// </summary>
        void DetectionDone()
        {
            listModules.Items.Clear();
            listApplications.Items.Clear();
            listPrograms.Items.Clear();

            productManifestCol =
                        m_workContext.Services.GetService<ProductManifestCollection>("_productManifestCol");

            // With at least one product, the module list draws its first line bold and not
            // centered.
            if (productManifestCol.Count > 0)
            {
                listModules.FirstLineStyle = System.Drawing.FontStyle.Bold;
                listModules.DrawFirstLineCentered = false;
            }
            BuildModuleList();
            SetAppListAvailability();
        }


        /// <summary>
        /// Each entry shows the model name, or the unknown-module text when Name is empty, followed
        /// by a line break and Name. For example, ModelName "M" and Name "N" give "M\r\nN". The
        /// first product becomes currentProduct, and index 0 is selected before the view is filled.
        /// </summary>
        private void BuildModuleList()
        {
            ListBoxItem xLbItem;

            foreach (ProductManifest product in productManifestCol)
            {
                xLbItem = new ListBoxItem();
                xLbItem.Text = product.ModuleManifest.ModelName;
                if (product.ModuleManifest.Name.Length == 0)
                {
                    xLbItem.Text =
                    Resources.ModuleUnknownModule;
                }
                xLbItem.Text += "\r\n" + product.ModuleManifest.Name;
                xLbItem.BackColor = this.listModules.BackColor;

                listModules.Items.Add(xLbItem);

                /* Select the first detected module */
                if (listModules.Items.Count == 1)
                {
                    currentProduct = product;
                }
            }

            /* A module is selected, update list of applications */
            if (listModules.Items.Count > 0)
            {
                listModules.SelectedIndex = 0;
            }

            DoModuleDetectionEnds();
        }

        /// <summary>
        /// Exactly one image is added per application, with a generic one when the manifest has no
        /// icon. This keeps each ImageIndex aligned with imgAppIcons and with the icons sent to the
        /// view. For example, three apps where the second lacks an icon get indices 0, 1 and 2,
        /// with 1 being the generic image.
        /// </summary>
        private void BuildApplicationList(ProductManifest product)
        {
            listApplications.Items.Clear();

            imgAppIcons = new ImageList();
            imgAppIcons.Images.Clear();

            int i = 0;

            foreach (ApplicationManifest appMan in product.Applications)
            {
                ListViewItem lvi = new ListViewItem(appMan.Name);

                if (appMan.Icon != null)
                {
                    imgAppIcons.Images.Add(appMan.Icon);
                    m_view.AddModuleAppIcon(appMan.Icon);
                }
                else
                {
                    imgAppIcons.Images.Add(Resources.GenericApplication);
                    m_view.AddModuleAppIcon(Resources.GenericApplication);
                }
                lvi.ImageIndex = i;

                i++;

                // The Tag pairs the module address with the manifest; the load and save methods
                // for module apps read it back.
                lvi.Tag = new ModuleApplication(product.ModuleManifest.Address, appMan);
                listApplications.Items.Add(lvi);
            }
            SetAppListAvailability();
        }

        /// <summary>
        /// Reads every value under the utility key as a shortcut path; a missing key or a key with
        /// no values gives an empty list. A path is listed only if the file exists, is not hidden,
        /// passes Launcher.IsApplicationShortcut or is named JPERF.LNK in any case, and is flagged
        /// as a link by the shell. Each listed item's Tag is its FileInfo.
        /// </summary>
        private void BuildProgramsList()
        {
            List<string> itemlist = new List<string>();
            using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(registryKeyUtilityApps))
            {
				if (subKey != null && subKey.ValueCount > 0)
                {
                    foreach (string value in subKey.GetValueNames())
                    {
                        itemlist.Add(subKey.GetValue(value).ToString());
                    }
                }
            }

            listPrograms.Items.Clear();
            imageListPrograms.Images.Clear();
            StringBuilder sbIconPath = new StringBuilder(1024);
            string sIconPath;
            foreach (string path in itemlist)
            {
                FileInfo fi = new FileInfo(path);
                // Missing files and hidden files are skipped. Reading Attributes throws if the path does not exist.
                if (fi.Exists && (fi.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    if (Launcher.IsApplicationShortcut(fi.FullName) || fi.Name.ToUpper() == "JPERF.LNK")
                    {
                        ListViewItem lvi = new ListViewItem();
                        lvi.Text = Path.GetFileNameWithoutExtension(path);
                        Icon ico;
                        SafeNativeMethods.SHFILEINFO shfiAttrib, shfi;
                        sIconPath = path;

                        // Only the attribute bits are requested here. Paths without the shell link
                        // flag never reach the list.
                        SafeNativeMethods.SHGetFileInfo(sIconPath, 0, out shfiAttrib, SafeNativeMethods.SHFILEINFO.Size, SafeNativeMethods.SHGFI.ATTRIBUTES);
                        if ((shfiAttrib.dwAttributes & SafeNativeMethods.SFGAO.LINK) == SafeNativeMethods.SFGAO.LINK)
                        {
                            int i;
                            sIconPath = path;
                            SafeNativeMethods.WIN32_FIND_DATAW data = new SafeNativeMethods.WIN32_FIND_DATAW();
                            StringBuilder pszFile = new StringBuilder(1026);
                            SafeNativeMethods.IShellLinkW lnk = new SafeNativeMethods.ShellLink() as SafeNativeMethods.IShellLinkW;
                            try
                            {
                                if (File.Exists(path))
                                {
                                    SafeNativeMethods.IPersistFile persistFile = (SafeNativeMethods.IPersistFile)lnk;
                                    // Open links with read access only
                                    persistFile.Load(path, 0);
                                }
                                // GetPath writes the shortcut's target into pszFile. A target
                                // starting with a quote loses its first and last characters, so a
                                // quoted C:\x\a.exe becomes C:\x\a.exe.
                                lnk.GetPath(pszFile, pszFile.Capacity, out data, SafeNativeMethods.SLGP_FLAGS.SLGP_UNCPRIORITY);
                                string sTarget = pszFile.ToString();
                                if (sTarget.StartsWith("\""))
                                    sTarget = sTarget.Substring(1, sTarget.Length - 2);
                                // The icon comes from the target when it exists and otherwise from
                                // the shortcut file itself. A target containing jperf.bat takes
                                // its icon from the path with jperf.ico put in its place.
                                if (File.Exists(sTarget))
                                {
                                    sIconPath = sTarget;
                                    if (sIconPath.ToLower().Contains("jperf.bat"))
                                        sIconPath = Regex.Replace(sIconPath, @"jperf.bat", "jperf.ico", RegexOptions.IgnoreCase);
                                }
                                SafeNativeMethods.SHGetFileInfo(sIconPath, 0, out shfi, SafeNativeMethods.SHFILEINFO.Size, SafeNativeMethods.SHGFI.ICON);
							
								// The icon is cloned so that a managed copy survives after the
								// shell's icon handle is destroyed below.
								ico = System.Drawing.Icon.FromHandle(shfi.hIcon);
								Icon theIcon = (Icon)ico.Clone();
								ico.Dispose();
                                // Don't forget to destroy the icon.
                                i = SafeNativeMethods.DestroyIcon(shfi.hIcon);
                                // A failed DestroyIcon throws, and the catch below turns that into
                                // a list entry without an icon.
                                if (i == 0)
                                {
                                    int hr = Marshal.GetLastWin32Error();
                                    throw new WindowsApiException(hr, "DestroyIcon");
                                }
                                StringBuilder sbArgs = new StringBuilder(1026);
                                lnk.GetArguments(sbArgs, sbArgs.Capacity);

                                imageListPrograms.Images.Add(theIcon);
                                m_view.AddUtilityAppIcon(theIcon);
								theIcon.Dispose();
                                lvi.Tag = fi;
                                // The icon just added is the last image in the list, so Count - 1
                                // is its index.
                                lvi.ImageIndex = imageListPrograms.Images.Count - 1;
                                listPrograms.Items.Add(lvi);
                            }
                            catch
                            {
                                // Any failure in the shortcut or icon steps still lists the item
                                // with its FileInfo Tag, only without an image.
                                lvi.Tag = fi;
                                listPrograms.Items.Add(lvi);
                            }
                            finally
                            {
                                // Runs on every path and releases the shell link COM object
                                // created for this item.
                                Marshal.ReleaseComObject(lnk);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Items are set on the view before the matching load method runs, because those methods
        /// walk the view's collections. With no module, the view gets the no-module text and the
        /// cleared application list. The utility list is built in both cases.
        /// </summary>
        private void DoModuleDetectionEnds()
        {
            if (this.listModules.Items.Count == 0)
            {
                m_view.SetModuleName(Resources.NoModuleDetected);
                m_view.SetModuleAppItems(listApplications.Items);
            }
            else
            {
                m_view.SetModuleName(currentProduct.ModuleManifest.Name);
                m_view.SetModuleSerial(currentProduct.ModuleManifest.SerialNumber);
                BuildApplicationList(currentProduct);
                m_view.SetModuleAppItems(listApplications.Items);
                LoadStartupAppsSettings();
            }
            BuildProgramsList();
            m_view.SetUtilityAppItems(listPrograms.Items);
            LoadStartupUtilityAppsSettings();
        }

        private void SetAppListAvailability()
        {
            if (listModules.Items.Count == 0 || listModules.SelectedIndex < 0)
            {
                return;
            }

            ProductManifest product = (ProductManifest)listModules.Items[listModules.SelectedIndex].Tag;

        }

        /// <summary>
        /// Handler for all four MainView requests subscribed in Initialize. Each of them stops the
        /// view's timer updates.
        /// </summary>
        private void m_ViewChangeRequested(object sender, UIEventArgs args)
        {
            m_view.IsTimerUpdateEnabled = false;
        }
        private bool GlobalValidation()
        {
            return true;
        }
        
        private void updateControls()
        {
        }

        /// <summary>
        /// Runs on the caller's thread while holding _syncDetection. The view is repainted before
        /// detection starts, and the new catalog replaces any earlier entry under
        /// "_productManifestCol". The three caught exception types are swallowed; when
        /// GetProductCatalog throws one of them, no new catalog is registered. Any other exception
        /// reaches the caller.
        /// </summary>
        void ThreadDetection()
        {
            try
            {
                lock (_syncDetection)
                {
                    ((Control)m_view.GetView()).Refresh();

                    _platformDetect = new Detection();

                    productManifestCol = _platformDetect.GetProductCatalog();

                    m_workContext.Services.UnregisterService("_productManifestCol");
                    m_workContext.Services.RegisterService(productManifestCol, typeof(ProductManifestCollection), "_productManifestCol");
                }
            }

             catch (ObjectDisposedException){ /* object already freed - ignore exception */}
             catch (COMException){ /* Not enumerated */ }
             catch (System.InvalidOperationException){ /* no modules detected cause method not supported */}

        }

    }
}
