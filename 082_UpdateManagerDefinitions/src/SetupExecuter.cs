/*
 * Installs and removes product packages. It copies package files into a folder named by the
 * product's installation GUID under the common application data directory, then runs either the
 * package's own setup executable or msiexec on those copies. ExecutePackageSetup copies the files
 * through CopyPackageFiles, rebuilds the file names that step produced, runs the installer until
 * it exits, and then records the product and its dependencies in the registry. RemovePackageSetup
 * reloads the stored metadata from the same folder and runs the matching uninstall. Both return a
 * SetupExecutionResult and treat exit code 0 as success. Exceptions raised inside their try blocks
 * become a Failed result instead of being rethrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UpdateManager.Definitions.RemotingWrappers;
using UpdateManager.Definitions.Properties;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Provides access to all the setup execution related information in the current wizard session.
    /// </summary>
    public class SetupExecuter
    {
        /// <summary>
        /// This method copies setup files files and dependent files to temp directory.
        /// </summary>
        /// <param name="sourcePath">physical directory source path</param>
        /// <param name="prodInfo">IProductInformation</param>
        /// <param name="destinationDirectory">Destination direcory temporary folder creatd</param>
        /// <returns>return true if setup file copied from physical directory to temp directory</returns>
        private bool CopyPackageFiles(string sourcePath, IProductInformation prodInfo, string destinationDirectory)
        {
            // Each extension maps to at most one copied file. An extension whose source file is
            // absent is skipped, so a package can ship only some of these files.
            string[] fileExtensions = { ".xml", ".cab", ".umm", ".ume", ".prq", ".chm"};
           
            // When the source folder does not exist, nothing is copied but true is still returned.
            // ExecutePackageSetup ignores the return value in either case and goes on to launch
            // the installer.
            if(Directory.Exists(sourcePath))
            {
                // The destination is the GUID-named install folder and is created on demand. Files
                // already in it with the same names are overwritten by the copies below.
                if(!Directory.Exists(destinationDirectory))
                    Directory.CreateDirectory(destinationDirectory);

                foreach (string extension in fileExtensions)
                {
                    // The suffix gives HotFix precedence, then a non-empty NS number, and
                    // otherwise uses the bare SPSN. For example, SPSN "S1" as a hotfix with HF
                    // number 3 gives "S1 (HF-3)". The value is the same on every pass of the loop
                    // and follows the same rules as GetDisplaySPSN.
                    string displaySPSN;
                    if (prodInfo.SPPackageType == PackageType.HotFix)
                        displaySPSN = prodInfo.SPSN + " (HF-" + prodInfo.HFIdentificationNumber + ")";
                    else if (!string.IsNullOrEmpty(prodInfo.NSIdentificationNumber))
                        displaySPSN = prodInfo.SPSN + " (NS-" + prodInfo.NSIdentificationNumber + ")";
                    else
                        displaySPSN = prodInfo.SPSN;

                    // Source files share the package's FileName and differ only in extension, so
                    // FileName "pkg" gives pkg.xml, pkg.cab, pkg.umm and so on.
                    var fileInSourceLocation = Path.Combine(sourcePath, prodInfo.FileName + extension);
                    string fileInDestLocation;
                    switch(extension)
                    {
                        case ".cab":
                            // The cabinet always gets the fixed name Data1.cab, whatever the
                            // product.
                            fileInDestLocation = Path.Combine(destinationDirectory, "Data1" + extension);
                            break;
                        case ".umm":
                            // The .umm file becomes the .msi that msiexec installs. A non-empty
                            // MsiFilenameRequired wins; otherwise the name is "BaseLineSPON
                            // displaySPSN version.msi", such as "B S1 (HF-3) 2.0.msi".
                            // ExecutePackageSetup passes the same fallback name to msiexec.
                            if (!string.IsNullOrEmpty(prodInfo.MsiFilenameRequired))
                                fileInDestLocation = Path.Combine(destinationDirectory, prodInfo.MsiFilenameRequired);
                            else
                                fileInDestLocation = Path.Combine(destinationDirectory, prodInfo.SPBaselineInfo.BaseLineSPON + " " + displaySPSN + " " + prodInfo.ProductVersion.GetProductVersion() + ".msi");
                            break;
                        // The .ume file becomes the .exe that ExecutePackageSetup, and
                        // RemovePackageSetup for uninstall, start when ExeFilePresent is set.
                        case ".ume":
                            //the setup exe must always use the same name convention, @SEE SetupExecuter.ExecutePackageSetup()
                            fileInDestLocation = Path.Combine(destinationDirectory, prodInfo.SPBaselineInfo.BaseLineSPON + " " + displaySPSN + " " + prodInfo.ProductVersion.GetProductVersion() + ".exe");
                            break;
                        case ".prq":
                            // The prerequisite file follows the same rule as the .msi:
                            // PrqFilenameRequired if it is non-empty, otherwise the composed name
                            // with a .prq extension.
                            if (!string.IsNullOrEmpty(prodInfo.PrqFilenameRequired))
                                fileInDestLocation = Path.Combine(destinationDirectory, prodInfo.PrqFilenameRequired);
                            else
                                fileInDestLocation = Path.Combine(destinationDirectory, prodInfo.SPBaselineInfo.BaseLineSPON + " " + displaySPSN + " " + prodInfo.ProductVersion.GetProductVersion() + ".prq");
                            break;
                        default:
                            // The .xml and .chm files keep their own extension under the composed
                            // name. RemovePackageSetup later reads package metadata back from an
                            // .xml path of this shape.
                            fileInDestLocation = Path.Combine(destinationDirectory, prodInfo.SPBaselineInfo.BaseLineSPON + " " + displaySPSN + " " + prodInfo.ProductVersion.GetProductVersion() + extension);
                            break;
                    }

                    //copying the patches (when existing)
                    if (File.Exists(fileInSourceLocation))
                    {
                        // Overwrite is on, so copying into a folder that already holds these names
                        // replaces them. A failing copy throws out to ExecutePackageSetup's catch,
                        // which marks the install Failed.
                        File.Copy(fileInSourceLocation, fileInDestLocation, true);
                    }
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// This method is used to execute the current package/service setup @SEE ServiceDevice.
        /// </summary>
        /// <param name="prodInfo">IProductInformation</param>
        /// <returns>SetupExecutionResult which describes the current setup execution</returns>
        public SetupExecutionResult ExecutePackageSetup(IProductInformation prodInfo)
        {
            // SPON is used only in log text. For hotfix and NS packages it holds the suffixed SPSN
            // rather than the product's own SPON.
            string displaySPSN, SPON = null;

            if (prodInfo.SPPackageType == PackageType.HotFix)
            {
                displaySPSN = prodInfo.SPSN + " (HF-" + prodInfo.HFIdentificationNumber + ")";
                SPON = prodInfo.SPSN + " (HF-" + prodInfo.HFIdentificationNumber + ")";
            }
            else if (!string.IsNullOrEmpty(prodInfo.NSIdentificationNumber))
            {
                displaySPSN = prodInfo.SPSN + " (NS-" + prodInfo.NSIdentificationNumber + ")";
                SPON = prodInfo.SPSN + " (NS-" + prodInfo.NSIdentificationNumber + ")";
            }
            else
            {
                displaySPSN = prodInfo.SPSN;
                SPON = prodInfo.SPON;
            }

            // The version string is read once, so the log lines and the file names built below use
            // the same value.
            string version = prodInfo.ProductVersion.GetProductVersion();

            // The package source folder comes from the shared settings instance. If its
            // SoftwarePackagePath is null or does not exist, CopyPackageFiles copies nothing.
            ISettingsManager settingsManagerInstance = SettingsWrapper.GetInstance();
            ISettingsInfo settingInfo = settingsManagerInstance.SettingInfo;

            SetupExecutionResult setupExecutionResult = new SetupExecutionResult();

            // SP1036090: Destination path contains the "InstallationGUID" and "programdata" (folder name is hardcoded).
            // We need to work with the actual directory getter so the code doesn't need to be tied to root dir name.
            string InstallationDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DORLEREX\UpdateManager\" + prodInfo.InstallationGUID;

            // The folder path is built before the GUID check. With an empty GUID it would name the
            // parent folder, but the check below returns before the path is used.
            try
            {
                LogEntry.LogInstance.WriteLogEntry(UpdateManager.Definitions.Properties.Resources.Log_Installing + " " + SPON + " " + version);

                // An empty InstallationGUID fails the install before any file is copied or any
                // process is run.
                if (string.IsNullOrEmpty(prodInfo.InstallationGUID))
                {
                    setupExecutionResult.Result = SetupResult.Failed;
                    setupExecutionResult.StatusMessage = UpdateManager.Definitions.Properties.Resources.Log_AnErrorOccured;
                    LogEntry.LogInstance.WriteLogEntry(UpdateManager.Definitions.Properties.Resources.Log_AnErrorOccured + " " + SPON + " " + version + " " + UpdateManager.Definitions.Properties.Resources.Log_NullGUIDMessage);
                    return setupExecutionResult;
                }

                // Copying has to come first because the exe and msi names built below are the
                // names CopyPackageFiles gave the copies. Its return value is not checked.
                CopyPackageFiles(settingInfo.SoftwarePackagePath, prodInfo, InstallationDirectory);
                // create the process we will execute
                var startInfo = new ProcessStartInfo();
                // With ExeFilePresent, the renamed .ume executable is run directly with the setup
                // option constant. Otherwise the renamed .umm is installed through msiexec.
                if (prodInfo.ExeFilePresent)
                {
                    string exeName = InstallationDirectory + "\\" + prodInfo.SPBaselineInfo.BaseLineSPON + " " + displaySPSN + " " + version + ".exe";
                    startInfo.UseShellExecute = false;
                    startInfo.FileName = exeName;
                    startInfo.Arguments = UpdateManagerConstants.SetupOptionEXE;
                }
                else
                {
                    string msiName = "msiexec.exe";
                    startInfo.UseShellExecute = false;
                    startInfo.FileName = msiName;
                    string msiFileToInstall;
                    if (!string.IsNullOrEmpty(prodInfo.MsiFilenameRequired))
                        msiFileToInstall = prodInfo.MsiFilenameRequired;
                    else
                        msiFileToInstall = prodInfo.SPBaselineInfo.BaseLineSPON + " " + displaySPSN + " " + version + ".msi";

                    // msiexec /i installs the package and /qn suppresses its user interface. The
                    // path is quoted because composed names contain spaces, as in /i "...\B S1
                    // (HF-3) 2.0.msi" /qn.
                    startInfo.Arguments = "/i \""
                        + InstallationDirectory + "\\" + msiFileToInstall + "\" /qn";
                    // Only the msiexec branch sets a working directory; the exe branch inherits
                    // the caller's.
                    startInfo.WorkingDirectory = InstallationDirectory;
                }

                // execute the process
                using (Process exefile = Process.Start(startInfo))
                
                if (exefile != null)
                {
                    // Waits with no time limit for the installer to exit. If Process.Start
                    // returned null, neither outcome below runs and the result keeps its default
                    // Result and a null StatusMessage.
                    exefile.WaitForExit();

                    // Exit code 0 is the only value treated as success. Any other code is turned
                    // into text by GetErrorMessages for the log line.
                    if (exefile.ExitCode == 0)
                    {
                        LogEntry.LogInstance.WriteLogEntry(SPON + " " + version + " " + UpdateManager.Definitions.Properties.Resources.Log_HasBeenInstall);
                        setupExecutionResult.Result = SetupResult.Success;
                        setupExecutionResult.StatusMessage = UpdateManager.Definitions.Properties.Resources.Log_HasBeenInstall;
                        // The registry entry is written only after a successful exit, so a failed
                        // install leaves no registry record of the product.
                        RegistryInfo.Instance.WriteIntoRegistry(prodInfo);

                        // Each dependency is recorded against this product. When the product has
                        // an NS number, dependencies with the same SPSN as the product are
                        // skipped. The test is != null, so an empty NS number also takes the
                        // filtering branch.
                        foreach (IProductInformation dependentProductInfo in prodInfo.ProductDependencies)
                        {
                            if (prodInfo.NSIdentificationNumber != null)
                            {
                                if (prodInfo.SPSN != dependentProductInfo.SPSN)
                                {
                                    RegistryInfo.Instance.SetDependancies(prodInfo, dependentProductInfo);
                                }
                            }
                            else
                            {
                                RegistryInfo.Instance.SetDependancies(prodInfo, dependentProductInfo);
                            }
                        }
                    }
                    else
                    {
                        LogEntry.LogInstance.WriteLogEntry(UpdateManager.Definitions.Properties.Resources.Log_AnErrorOccured + " " + SPON + " " + version + " " +
                                                            UpdateManager.Definitions.Properties.Resources.Log_ErrorCode +
                                                            UpdateManagerConstants.GetErrorMessages(exefile.ExitCode));

                        // Only a full service pack without an NS number has its install folder
                        // deleted on a non-zero exit code. Hotfix and NS installs keep their
                        // copied files.
                        setupExecutionResult.Result = SetupResult.Failed;
                        setupExecutionResult.StatusMessage = UpdateManager.Definitions.Properties.Resources.Log_AnErrorOccured;
                        // Failed installation: Erase the temporary files if the SP was an offline package
                        if (prodInfo.SPPackageType == PackageType.ServicePackFull && string.IsNullOrEmpty(prodInfo.NSIdentificationNumber) &&
                            Directory.Exists(InstallationDirectory))
                        {
                            Directory.Delete(InstallationDirectory, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from copying, starting the process or writing the registry end here.
                // The same folder-deletion rule as for a non-zero exit code applies, and a result
                // is returned instead of the exception being rethrown.
                LogEntry.LogInstance.WriteLogEntry(UpdateManager.Definitions.Properties.Resources.Log_AnErrorOccured + " " + SPON + " " + ex.Message);
                setupExecutionResult.Result = SetupResult.Failed;
                setupExecutionResult.StatusMessage = UpdateManager.Definitions.Properties.Resources.Log_AnErrorOccured;
                // Failed installation: Erase the temporary files if the SP was an offline package
                if (prodInfo.SPPackageType == PackageType.ServicePackFull && string.IsNullOrEmpty(prodInfo.NSIdentificationNumber) &&
                    Directory.Exists(InstallationDirectory))
                {
                    Directory.Delete(InstallationDirectory, true);
                }
            }
            return setupExecutionResult;
        }

        /// <summary>
        /// Builds the SPSN text with the HF or NS suffix used in the installed file names.
        /// </summary>
        private static string GetDisplaySPSN(IProductInformation prodInfo)
        {
            // RemovePackageSetup uses this for the exe name and the hotfix msi name. For example,
            // SPSN "S1" with NS number 7 and a non-hotfix type gives "S1 (NS-7)".
            if (prodInfo.SPPackageType == PackageType.HotFix)
                return prodInfo.SPSN + " (HF-" + prodInfo.HFIdentificationNumber + ")";
            if (!string.IsNullOrEmpty(prodInfo.NSIdentificationNumber))
                return prodInfo.SPSN + " (NS-" + prodInfo.NSIdentificationNumber + ")";
            return prodInfo.SPSN;
        }

        /// <summary>
        /// Removes the current package/service from the ServiceDevice.
        /// </summary>
        /// <param name="prodInfo">IProductInformation</param>
        /// <returns>SetupExecutionResult which describes the setup execution result</returns>
        public SetupExecutionResult RemovePackageSetup(IProductInformation prodInfo)
        {
            var setupExecutionResult = new SetupExecutionResult();
            LogEntry.LogInstance.WriteLogEntry(UpdateManager.Definitions.Properties.Resources.Log_Removing +
                                               " " + prodInfo.SPON + " " + prodInfo.ProductVersion.ToString());

            // Without a GUID there is no folder to look in, so GUIDNOTFOUND is returned before any
            // metadata is read.
            if (string.IsNullOrEmpty(prodInfo.InstallationGUID))
            {
                setupExecutionResult.Result = SetupResult.GUIDNOTFOUND;
                setupExecutionResult.StatusMessage = UpdateManager.Definitions.Properties.Resources.General_ThisProductMayhave
                                                     + Environment.NewLine +
                                                     UpdateManager.Definitions.Properties.Resources.Log_NoGUIDMessage;
                return setupExecutionResult;
            }

            var xmlInformation = XMLProductInformation.Instance;
            // This is the same GUID-named folder that ExecutePackageSetup copied into; the
            // uninstall runs from the files left there.
            string InstallationDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DORLEREX\UpdateManager\" + 
                                                                            prodInfo.InstallationGUID;
            IProductInformation executingProduct;

            // if we're uninstalling a patch, we need to read the corresponding metadata, not the basepack metadata.
            if (prodInfo.ProductVersion.ServicePackVersion > 0)
            {
                // For a patch (ServicePackVersion above 0), the metadata is taken from
                // GetProductPack on the whole folder.
                executingProduct = xmlInformation.GetProductPack(InstallationDirectory);
            }
            else
            {
                // This second call to getproductpack was causing patch-xml file leftovers in our device (SP1036090).
                // It will only override the file read previously if it's a basepack... 
                // so a second load is needed to get access to the corresponding metadata.
                var productpack = xmlInformation.GetProductPack(InstallationDirectory);
                // For a base pack, GetProductPack is used only to learn whether metadata exists
                // and what its NS number and type are. The product itself is then loaded from an
                // explicitly named .xml file.
                if (productpack == null)
                {
                    executingProduct = null;
                }
                else
                {
                    string fullSPSN; // assign to a variable to make code more readable/debuggable
                    // The .xml name for an NS full service pack uses the argument's DisplaySPSN().
                    // Every other base pack uses the bare SPSN, such as "...\B S1 2.0.xml".
                    if ((productpack.NSIdentificationNumber != null) && 
                        (productpack.SPPackageType == PackageType.ServicePackFull))
                    {
                        fullSPSN = InstallationDirectory + "\\" + prodInfo.SPBaselineInfo.BaseLineSPON + " " +
                          prodInfo.DisplaySPSN() + " " + prodInfo.ProductVersion.GetProductVersion() + ".xml";
                    }
                    else
                    {
                        fullSPSN = InstallationDirectory + "\\" + prodInfo.SPBaselineInfo.BaseLineSPON + " " +
                          prodInfo.SPSN + " " + prodInfo.ProductVersion.GetProductVersion() + ".xml";
                    }
                    executingProduct = xmlInformation.GetXmlInfoFullPath(fullSPSN);
                }
            }

            // The metadata lookups above sit outside this handler, so an exception thrown by them
            // reaches the caller instead of becoming a Failed result.
            try
            {
                // Missing metadata is reported as GUIDNOTFOUND, the same as a missing GUID, and is
                // also written to the log.
                if (executingProduct == null)
                {
                    setupExecutionResult.Result = SetupResult.GUIDNOTFOUND;
                    setupExecutionResult.StatusMessage = UpdateManager.Definitions.Properties.Resources.General_ThisProductMayhave
                                                         + Environment.NewLine + UpdateManager.Definitions.Properties.Resources.Log_NoGUIDMessage;
                    LogEntry.LogInstance.WriteLogEntry(UpdateManager.Definitions.Properties.Resources.Log_AnErrorOccuredRemove +
                                                       " " + prodInfo.SPON + " " + prodInfo.ProductVersion.GetProductVersion() +
                                                       " " +
                                                       setupExecutionResult.StatusMessage);
                    return setupExecutionResult;
                }

                var startInfo = new ProcessStartInfo();
                // The uninstall command is built from the loaded metadata (executingProduct)
                // rather than from the argument.
                if (executingProduct.ExeFilePresent)
                {
                    string exeName = InstallationDirectory + "\\" + executingProduct.SPBaselineInfo.BaseLineSPON + " " +
                                        GetDisplaySPSN(executingProduct) + " " + executingProduct.ProductVersion.GetProductVersion() + ".exe";
                    startInfo.FileName = exeName;
                    startInfo.Arguments = UpdateManagerConstants.RemoveOptionEXE;
                    startInfo.FileName = exeName;
                }
                else
                {
                    startInfo.FileName = "msiexec.exe";

                    string msiFileToUninstall;
                    // The msi name is chosen in this order: MsiFilenameRequired, then a hotfix
                    // name with the HF suffix, then DisplaySPSN() when the argument is an NS full
                    // service pack, and otherwise the bare SPSN. The third test checks the
                    // argument prodInfo, while the name is built from executingProduct.
                    if (!string.IsNullOrEmpty(executingProduct.MsiFilenameRequired))
                        msiFileToUninstall = executingProduct.MsiFilenameRequired;
                    else
                    if (executingProduct.SPPackageType == PackageType.HotFix)
                        msiFileToUninstall = executingProduct.SPBaselineInfo.BaseLineSPON + " " +
                                                  GetDisplaySPSN(executingProduct) + " " +
                                                  executingProduct.ProductVersion.GetProductVersion() + ".msi";
                    else
                    if (
                        (prodInfo.NSIdentificationNumber != null) && 
                        (prodInfo.SPPackageType == PackageType.ServicePackFull))
                         msiFileToUninstall = executingProduct.SPBaselineInfo.BaseLineSPON + " " +
                                                  executingProduct.DisplaySPSN() + " " +
                                                  executingProduct.ProductVersion.GetProductVersion() + ".msi";
                    else
                        msiFileToUninstall = executingProduct.SPBaselineInfo.BaseLineSPON + " " +
                                                  executingProduct.SPSN + " " + executingProduct.ProductVersion.GetProductVersion() + ".msi";

                    // msiexec /x uninstalls the quoted package and /qn suppresses its user
                    // interface; no working directory is set in this branch.
                    startInfo.Arguments = "/x \"" + InstallationDirectory + "\\" + msiFileToUninstall + "\" /qn";
                }
                using (var oExefile = Process.Start(startInfo))
            
                if (oExefile != null)
                {
                    // Waits with no time limit. If Process.Start returned null, the result keeps
                    // its defaults.
                    oExefile.WaitForExit();
                    if (oExefile.ExitCode == 0)
                    {
                        LogEntry.LogInstance.WriteLogEntry(executingProduct.SPON + " " + executingProduct.ProductVersion + " " +
                                                            UpdateManager.Definitions.Properties.Resources.Log_HasBeenRemoved);
                        // Registry entries are removed using the metadata's own SPSN, version and
                        // GUID, and then the whole install folder is deleted.
                        RegistryInfo.Instance.DelectFromRegistry(executingProduct.SPSN, executingProduct.ProductVersion, executingProduct.InstallationGUID);
                        setupExecutionResult.Result = SetupResult.Success;
                        setupExecutionResult.StatusMessage = UpdateManager.Definitions.Properties.Resources.Log_HasBeenRemoved;

                        if (Directory.Exists(InstallationDirectory))
                        {
                            Directory.Delete(InstallationDirectory, true);
                        }
                    }
                    else
                    {
                        LogEntry.LogInstance.WriteLogEntry(UpdateManager.Definitions.Properties.Resources.Log_AnErrorOccuredRemove + " " + executingProduct.SPON + " " +
                                              UpdateManager.Definitions.Properties.Resources.Log_ErrorCode +
                                              UpdateManagerConstants.GetErrorMessages(oExefile.ExitCode));
                        // On a non-zero exit code, the registry entry and the install folder are
                        // left in place.
                        setupExecutionResult.Result = SetupResult.Failed;
                        setupExecutionResult.StatusMessage = UpdateManager.Definitions.Properties.Resources.Log_AnErrorOccuredRemove;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while starting the process, deleting the registry entry or deleting the
                // folder are logged and reported as Failed. If the folder delete throws after the
                // registry entry was removed, the Success already set is replaced by Failed.
                LogEntry.LogInstance.WriteLogEntry(UpdateManager.Definitions.Properties.Resources.Log_AnErrorOccuredRemove
                                       + " " + prodInfo.SPON + " " + prodInfo.ProductVersion.GetProductVersion() + " " + ex.Message);
                setupExecutionResult.StatusMessage = UpdateManager.Definitions.Properties.Resources.Log_AnErrorOccuredRemove;
                setupExecutionResult.Result = SetupResult.Failed;
            }

            return setupExecutionResult;
        }
    }
}
