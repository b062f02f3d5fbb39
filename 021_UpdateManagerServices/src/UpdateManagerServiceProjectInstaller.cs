/*
 * Registers the update manager as a Windows service that runs as LocalSystem and starts
 * automatically. The constructor adds a process installer and a service installer to Installers,
 * so the base Install and Uninstall perform the actual service registration and removal. Install
 * adds a Description value and an empty Parameters subkey to the service's registry key. Uninstall
 * deletes that Parameters subkey and then runs the base uninstall.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.ServiceProcess;
using Microsoft.Win32;
namespace UpdateManager.Services
{
    /// <summary>
    /// Service Project Installer for update Manager Service
    /// </summary>
    [System.ComponentModel.RunInstallerAttribute(true)]
    public class UpdateManagerServiceProjectInstaller:Installer
    {
        #region Constructor
        /// <summary>
        /// Standard Constructor For Service Project Installer
        /// </summary>
        public UpdateManagerServiceProjectInstaller()
        {
            // Builds both installers and sets the service name that Install and Uninstall use to
            // find the registry key.
            InitializeComponent();
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Called for installing the Service
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Install(IDictionary stateSaver)
        {
            try
            {
                // The base install runs first so the service's key under Services exists before it
                // is opened below.
                base.Install(stateSaver);
                // If the key is missing, OpenSubKey returns null and the next call throws, which
                // ends up in the catch below.
                using (RegistryKey system = Registry.LocalMachine.OpenSubKey("System"))
                using (RegistryKey controlSet = system.OpenSubKey("CurrentControlSet"))
                using (RegistryKey services = controlSet.OpenSubKey("Services"))
                using (RegistryKey subkey = services.OpenSubKey(UpdateManagerServiceInstaller.ServiceName, true))
                {
                    subkey.SetValue("Description", "Dorlerex UpdateManager Service,Monitors and Manages Add/Remove/Update Of Dorlerex Packages .");
                    // Only creates Parameters, which Uninstall deletes. The returned handle is
                    // closed at once because nothing is written to it here.
                    subkey.CreateSubKey("Parameters").Close();
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception encountered while uninstalling service:\n" + e.ToString());
                // Rethrown after logging so the installer framework sees the failure and the
                // install fails.
                throw;
            }
        }
        /// <summary>
        /// Called for uninstalling The service
        /// </summary>
        /// <param name="savedState"></param>
        public override void Uninstall( IDictionary savedState )
        {
            try
            {
                using (RegistryKey system = Registry.LocalMachine.OpenSubKey("System"))
                using (RegistryKey controlSet = system.OpenSubKey("CurrentControlSet"))
                using (RegistryKey services = controlSet.OpenSubKey("Services"))
                using (RegistryKey subkey = services.OpenSubKey(UpdateManagerServiceInstaller.ServiceName, true))
                {
                    // Throws if Parameters is absent. The catch below only logs it, so
                    // uninstalling still goes on.
                    subkey.DeleteSubKeyTree("Parameters");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception encountered while uninstalling service:\n" + e.ToString());
            }
            finally
            {
                // In finally, so the service itself is removed even when the registry cleanup
                // fails.
                base.Uninstall( savedState );
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if(disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region componentdesign
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.ServiceProcess.ServiceProcessInstaller UpdateManagerServiceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller UpdateManagerServiceInstaller;


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.UpdateManagerServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.UpdateManagerServiceInstaller = new System.ServiceProcess.ServiceInstaller();


            // 
            // UpdateManagerServiceProcessInstaller
            // 
            this.UpdateManagerServiceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.UpdateManagerServiceProcessInstaller.Password = null;
            this.UpdateManagerServiceProcessInstaller.Username = null;


            // 
            // UpdateManagerServiceInstaller
            // 
            this.UpdateManagerServiceInstaller.Description = "Dorlerex UpdateManager Service,Monitors and Manages Add/Remove/Update Of Dorlerex Packages .";
            this.UpdateManagerServiceInstaller.DisplayName = "Dorlerex UpdateManagerService";
            this.UpdateManagerServiceInstaller.ServiceName = "UpdateManagerService";
            this.UpdateManagerServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

            // 
            // Installers
            // 
            Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.UpdateManagerServiceProcessInstaller,
            this.UpdateManagerServiceInstaller
                                                                                                                                                                            });

        }
        #endregion

        #endregion

    }
}
