using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;

using UpdateManager.Definitions;
namespace UpdateManager.Services
{
 /// <summary>
 /// The Service class for update Manager
 /// </summary>
    public class UpdateManagerService : ServiceBase
    {
        #region constructor
        /// <summary>
        /// Standard Constructor For Update Manager Service
        /// </summary>
        public UpdateManagerService()
        {
            InitializeComponent();
        }
        #endregion
        #region startup methods
       
        /// <summary>
        /// Starts the servie if UpdateManagerService is
        /// run from command line with param "c".
        /// </summary>
        private static void StartServiceAsConsole ( )
        {
            System.Console.WriteLine ( "{0}:{1}", DateTime.Now.ToShortDateString (), "Starting Servie as Console" );
            IDictionary props = new Hashtable ( );
            //As we cant register servies dynamically we have to register the dll with ipc channel
            props[ "portName" ] = "DorlerexUpdateManager";
            props[ "typeFilterLevel" ] = TypeFilterLevel.Low;
            props[ "exclusiveAddressUse" ] = false;
            string sddlForAdmins = "S-1-5-2";
            //this represent the toplevel to the Access Control List
            SecurityIdentifier localSystemSid = new SecurityIdentifier ( WellKnownSidType.BuiltinAdministratorsSid, null );
            SecurityIdentifier builtInUsers = new SecurityIdentifier ( WellKnownSidType.BuiltinPowerUsersSid, null );
            SecurityIdentifier localEveryoneSid = new SecurityIdentifier ( sddlForAdmins );
            DiscretionaryAcl dacl = new DiscretionaryAcl ( false, false, 1 );
            //Allow network logons, administrators and power users to talk to the Remote objects hosted by the Service
            dacl.AddAccess ( AccessControlType.Allow, localEveryoneSid, -1, InheritanceFlags.None, PropagationFlags.None );
            dacl.AddAccess ( AccessControlType.Allow, localSystemSid, -1, InheritanceFlags.None, PropagationFlags.None );
            dacl.AddAccess ( AccessControlType.Allow, builtInUsers, -1, InheritanceFlags.None, PropagationFlags.None );
            CommonSecurityDescriptor secDescriptor = new CommonSecurityDescriptor ( false, false,
                                                                                   ControlFlags.OwnerDefaulted |
                                                                                   ControlFlags.GroupDefaulted |
                                                                                   ControlFlags.DiscretionaryAclPresent,
                                                                                   null, null, null, dacl );
            // if not done earlier, then register with the ipc channel
            if ( ChannelServices.GetChannel ( "ipc" ) == null )
            {
                ipcChannel = CreateIpcChannel ( props, secDescriptor );
                ChannelServices.RegisterChannel ( ipcChannel, false );
              
            }

            try
            {
                //Register the Service classes with the remoting service object                
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof (DeviceIdentification), "DorlerexUpdateManager.DeviceIdentification", WellKnownObjectMode.Singleton);
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof (SettingsManager), "DorlerexUpdateManager.SettingsManager", WellKnownObjectMode.Singleton);

                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof (ProductsInstalled), "DorlerexUpdateManager.ProductsInstalled", WellKnownObjectMode.Singleton);

                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof (UpdateProducts), "DorlerexUpdateManager.UpdateProducts", WellKnownObjectMode.Singleton);

                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof (NewProducts), "DorlerexUpdateManager.NewProducts", WellKnownObjectMode.Singleton);

                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof (ManageConfiguration), "DorlerexUpdateManager.ManageConfiguration", WellKnownObjectMode.Singleton);

                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof (ExportProduct), "DorlerexUpdateManager.ExportProduct", WellKnownObjectMode.Singleton);

                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof (ProductDependency), "DorlerexUpdateManager.ProductDependency", WellKnownObjectMode.Singleton);
            }
            catch ( SecurityException exc )
            {
                Console.WriteLine ( "SecurityException in RegisterWellKnownServiceType:" + exc.Message );
            }

            Console.WriteLine ( "Started Service as Console:\n\r Registered Types:" );
            foreach ( WellKnownServiceTypeEntry entry in RemotingConfiguration.GetRegisteredWellKnownServiceTypes ( ) )
            {
                Console.WriteLine ( "RegisterWellKnownServiceType:{0}", entry.ObjectType.ToString ( ) );
            }
        }

        
        /// <summary>
        /// Called when the service is asked to start
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart ( string[] args )
        {
            /*
             * As we cant register services dynamically we have to register the dll with ipc channel
             * as shown below
             */
            IDictionary props = new Hashtable ( );
            props[ "portName" ] = "DorlerexUpdateManager";
            props[ "typeFilterLevel" ] = TypeFilterLevel.Low;
            props[ "exclusiveAddressUse" ] = false;
            string sddlForAdmins = "S-1-5-2";
            //this represent the toplevel to the Access Control List
            SecurityIdentifier localSystemSid = new SecurityIdentifier ( WellKnownSidType.BuiltinAdministratorsSid, null );
            SecurityIdentifier builtInUsers = new SecurityIdentifier ( WellKnownSidType.BuiltinPowerUsersSid, null );            
            SecurityIdentifier localEveryoneSid = new SecurityIdentifier ( sddlForAdmins );
            DiscretionaryAcl dacl = new DiscretionaryAcl ( false, false, 1 );
            //Allow network logons, administrators and power users to talk to the Remote objects hosted by the Service
            dacl.AddAccess ( AccessControlType.Allow, localEveryoneSid, -1, InheritanceFlags.None, PropagationFlags.None );
            dacl.AddAccess ( AccessControlType.Allow, localSystemSid, -1, InheritanceFlags.None, PropagationFlags.None );
            dacl.AddAccess ( AccessControlType.Allow, builtInUsers, -1, InheritanceFlags.None, PropagationFlags.None );
            CommonSecurityDescriptor secDescriptor = new CommonSecurityDescriptor ( false, false,
                                                                                   ControlFlags.OwnerDefaulted |
                                                                                   ControlFlags.GroupDefaulted |
                                                                                   ControlFlags.DiscretionaryAclPresent,
                                                                                   null, null, null, dacl );
            // if not done earlier, then register with the ipc channel
            if ( ChannelServices.GetChannel ( "ipc" ) == null )
            {
                ipcChannel = CreateIpcChannel ( props, secDescriptor );
                ChannelServices.RegisterChannel ( ipcChannel, false );
            }
            try
            {
                //Register the Service classes with the remoting service object                
                RemotingConfiguration.RegisterWellKnownServiceType ( typeof ( DeviceIdentification ), "DorlerexUpdateManager.DeviceIdentification", WellKnownObjectMode.Singleton );
                RemotingConfiguration.RegisterWellKnownServiceType ( typeof ( SettingsManager ), "DorlerexUpdateManager.SettingsManager", WellKnownObjectMode.Singleton );
                RemotingConfiguration.RegisterWellKnownServiceType ( typeof ( ProductsInstalled ), "DorlerexUpdateManager.ProductsInstalled", WellKnownObjectMode.Singleton );
                RemotingConfiguration.RegisterWellKnownServiceType ( typeof ( UpdateProducts ), "DorlerexUpdateManager.UpdateProducts", WellKnownObjectMode.Singleton );
                RemotingConfiguration.RegisterWellKnownServiceType ( typeof ( NewProducts ), "DorlerexUpdateManager.NewProducts", WellKnownObjectMode.Singleton );
                RemotingConfiguration.RegisterWellKnownServiceType ( typeof ( ManageConfiguration ), "DorlerexUpdateManager.ManageConfiguration", WellKnownObjectMode.Singleton );
                RemotingConfiguration.RegisterWellKnownServiceType ( typeof ( ExportProduct ), "DorlerexUpdateManager.ExportProduct", WellKnownObjectMode.Singleton );
                RemotingConfiguration.RegisterWellKnownServiceType ( typeof ( ProductDependency ), "DorlerexUpdateManager.ProductDependency", WellKnownObjectMode.Singleton );
            }
            catch ( SecurityException exc )
            {
                EventLog eventLog = new EventLog ( );
                if ( !EventLog.SourceExists ( "Updatemanager Service" ) )
                {
                    EventLog.CreateEventSource ( "Updatemanager Service", "Application" );
                }

                eventLog.Source = "Updatemanager Service";

                // Write an error entry to the event log.    
                int eventId = 8;
                eventLog.WriteEntry ( exc.Message, EventLogEntryType.Error, eventId );
                eventLog.Close ( );
            }
            base.OnStart ( args );
        }
        #endregion

        #region service Methods
        /// <summary>
        /// Called when the service is stopping
        /// </summary>
        protected override void OnStop()
        {
            ChannelServices.UnregisterChannel(ipcChannel);
            base.OnStop();
        }
        #endregion

     #region Boiler plate Code

        // The main entry point for the process
        private static void Main(string[] args )
        {
            
            if ( args.Length > 0 && args[ 0 ].ToLower ( ).Equals ( "c" ) )
            {
                StartServiceAsConsole ( );
                while ( true )
                {
                                                                  
                }
            }
            else
            {

                ServiceBase[] ServicesToRun;

                ServicesToRun = new ServiceBase[] { new UpdateManagerService() };
                ServiceBase.Run(ServicesToRun);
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

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "UpdateManagerService";
        }



        #endregion
        /// <summary>
        /// The IPC server channel, open to the accounts the DACL names. Mono's IpcServerChannel (a Unix
        /// socket) has no constructor taking a security descriptor, so there the channel is made without it.
        /// The service's objects call each other through ipc:// URLs; Mono would make that client channel
        /// under the server channel's name ("unix") and refuse it, so there it is registered under its own.
        /// </summary>
        static IpcServerChannel CreateIpcChannel ( IDictionary props, CommonSecurityDescriptor secDescriptor )
        {
            if ( Type.GetType ( "Mono.Runtime" ) != null )
            {
                IDictionary clientProps = new Hashtable ( );
                clientProps[ "name" ] = "ipc client";
                ChannelServices.RegisterChannel ( new IpcClientChannel ( clientProps, null ), false );
                return new IpcServerChannel ( props, null );
            }
            return CreateSecuredIpcChannel ( props, secDescriptor );
        }

        [System.Runtime.CompilerServices.MethodImpl ( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        static IpcServerChannel CreateSecuredIpcChannel ( IDictionary props, CommonSecurityDescriptor secDescriptor )
        {
            return new IpcServerChannel ( props, null, secDescriptor );
        }
        static IpcServerChannel ipcChannel = null;
    }
}
