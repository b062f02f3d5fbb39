/*
 * Client-side facade that forwards each equipment-property query and change to one
 * PlatformPropertiesFactory, which the constructor creates through Initialize. Getters turn
 * service-side config objects into client models with ConvertToClientObjModel, and setters wrap
 * client models in the service-side types before passing them on. The only local check is on the
 * TCP/IP port assignment; every other value passes through unchanged.
 */
using System;

using Ralsanex.Platform.Wcf.EquipmentProperties;
using Ralsanex.Platform.Definitions.EquipmentProperties;

namespace Ralsanex.Platform.Client.EquipmentProperties
{
    class PlatformPropertiesManager : ClientBase, IPlatformPropertiesManager, IPlatformIC
    {
        /// <summary>
        /// Shared by all members and null until Initialize runs, so every call depends on the
        /// constructor having run Initialize first.
        /// </summary>
        private PlatformPropertiesFactory platformPropertiesFactory;

        public PlatformPropertiesManager()
        {
            Initialize();
        }

        /// <summary>
        /// Calling this again replaces the factory with a new instance.
        /// </summary>
        public override void Initialize()
        {
            platformPropertiesFactory = new PlatformPropertiesFactory();
        }

        public int GetLanguagePackage()
        {
            return platformPropertiesFactory.GetLanguagePackage();
        }

        public bool GetAutoStartOnAC()
        {
            return platformPropertiesFactory.GetAutoStartOnAC();
        }

        public void SetAutoStartOnAC(bool value)
        {
            platformPropertiesFactory.SetAutoStartOnAC(value);
        }


        #region IPlatformIC Members
        public Ralsanex.Platform.Definitions.EquipmentProperties.TcpIpConfig CommTcpIpConfig
        {
            get  { return platformPropertiesFactory.GetCommTcpIpConfig().ConvertToClientObjModel(); }
            set  {
                // Rejects equal raw-socket and Telnet ports, and either port being 5026, which the
                // exception message calls the monitoring port. For example, raw 5025 with Telnet
                // 23 is accepted; raw 5025 with Telnet 5025, or raw 5026 with any Telnet port,
                // throws ArgumentException.
                if (value.RawSocketPort != value.TelnetPort && value.RawSocketPort != 5026 && value.TelnetPort != 5026)
                    platformPropertiesFactory.SetCommTcpIpConfig(new Ralsanex.Platform.Wcf.EquipmentProperties.TcpIpConfig(value));
                else
                    throw new ArgumentException("The Raw socket port must be different from the Telnet port and both of them must be different from the monitoring port.");
            }
        }

        public Ralsanex.Platform.Definitions.EquipmentProperties.GpibConfig CommGpibConfig
        {
            get { return platformPropertiesFactory.GetCommGpibConfig().ConvertToClientObjModel(); }
            set { platformPropertiesFactory.SetCommGpibConfig(new Ralsanex.Platform.Wcf.EquipmentProperties.GpibConfig(value)); }
        }

        public Ralsanex.Platform.Definitions.EquipmentProperties.Rs232Config CommRS232Config
        {
            get { return platformPropertiesFactory.GetCommRs232Config().ConvertToClientObjModel(); }
            set { platformPropertiesFactory.SetCommRs232Config(new Ralsanex.Platform.Wcf.EquipmentProperties.Rs232Config(value)); }
        }

        public int CommunicationType
        {
            get { return platformPropertiesFactory.GetCommunicationType(); }
            // The communication type is a plain int, passed to the factory without range checks.
            set { platformPropertiesFactory.SetCommunicationType(value); }
        }

        public bool AutoStart
        {
            get { return platformPropertiesFactory.GetICAutoStartState(); }
            set { platformPropertiesFactory.SetICAutoStartState(value); }
        }


        public ICState ICServiceStatus
        {
            // Casts the factory's integer status to ICState without checking that it matches a
            // defined member.
            get { return (ICState)platformPropertiesFactory.GetICServiceStatus(); }
        }
        #endregion

        #region IPlatformIC Methods
        public void StartService()
        {
            platformPropertiesFactory.StartService();
        }

        public void StopService()
        {
            platformPropertiesFactory.StopService();
        }
		
        #endregion
    }
}
