#pragma warning disable 1591

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    /// <summary>
    /// This is the Event sink helper class for the IE4StatisticRxEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IE4StatisticRxEvents_SinkHelper : IE4StatisticRxEvents {
        
        /// <summary>
        /// The cookie identifying this sink's connection to an event source. It is public so code
        /// outside this type can store the value an advise call returns and later pass the same
        /// value back to disconnect. If the value is lost or overwritten, this sink's connection
        /// can no longer be identified.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so only code in this assembly can create sinks. Outside callers get an
        /// instance only when one is handed to them.
        /// </summary>
        internal IE4StatisticRxEvents_SinkHelper() {
            // Starts at 0 until a connection stores its cookie. Nothing in this type changes the
            // value afterwards.
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IModuleInventoryEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IModuleInventoryEvents_SinkHelper : IModuleInventoryEvents {
        
        /// <summary>
        /// Connection cookie for the inventory event source. One helper tracks one connection, so
        /// connecting a second source needs a second helper.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Only this assembly can create inventory sinks.
        /// </summary>
        internal IModuleInventoryEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IElectricalConnectorStatisticRxEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IElectricalConnectorStatisticRxEvents_SinkHelper : IElectricalConnectorStatisticRxEvents {
        
        /// <summary>
        /// Connection cookie, stored after connecting and read again when disconnecting.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal construction keeps instance creation inside this assembly.
        /// </summary>
        internal IElectricalConnectorStatisticRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IE2ConfigurationRxEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IE2ConfigurationRxEvents_SinkHelper : IE2ConfigurationRxEvents {
        
        /// <summary>
        /// Holds the cookie of the single connection this sink serves.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The cookie is 0 until a connection is recorded.
        /// </summary>
        internal IE2ConfigurationRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IE1ConfigurationTxEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IE1ConfigurationTxEvents_SinkHelper : IE1ConfigurationTxEvents {
        
        /// <summary>
        /// Cookie for the transmit configuration event connection. It must stay unchanged while the
        /// connection is open.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so outside callers cannot create this sink themselves.
        /// </summary>
        internal IE1ConfigurationTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IGfpStatisticRxEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IGfpStatisticRxEvents_SinkHelper : IGfpStatisticRxEvents {
        
        /// <summary>
        /// Connection cookie for statistic receive events.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The cookie is 0 until connected.
        /// </summary>
        internal IGfpStatisticRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IExternalEthernetConfigurationRxEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IExternalEthernetConfigurationRxEvents_SinkHelper : IExternalEthernetConfigurationRxEvents {
        
        /// <summary>
        /// Holds the cookie for the current connection. Reusing one helper for two sources would
        /// overwrite the first cookie.
        /// </summary>
        public int m_dwCookie;
        
        internal IExternalEthernetConfigurationRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IPointerAdjustmentStatisticTxEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IPointerAdjustmentStatisticTxEvents_SinkHelper : IPointerAdjustmentStatisticTxEvents {
        
        /// <summary>
        /// Connection cookie for pointer adjustment statistic events.
        /// </summary>
        public int m_dwCookie;
        
        internal IPointerAdjustmentStatisticTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IUserPatternConfigurationEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IUserPatternConfigurationEvents_SinkHelper : IUserPatternConfigurationEvents {
        
        /// <summary>
        /// Connection cookie for user pattern configuration events.
        /// </summary>
        public int m_dwCookie;
        
        internal IUserPatternConfigurationEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IExternalTimingConfigurationRxEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IExternalTimingConfigurationRxEvents_SinkHelper : IExternalTimingConfigurationRxEvents {
        
        /// <summary>
        /// Connection cookie for timing configuration receive events.
        /// </summary>
        public int m_dwCookie;
        
        internal IExternalTimingConfigurationRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IE3InjectionEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IE3InjectionEvents_SinkHelper : IE3InjectionEvents {
        
        /// <summary>
        /// Connection cookie for injection events.
        /// </summary>
        public int m_dwCookie;
        
        internal IE3InjectionEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IGfpConfigurationTxEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IGfpConfigurationTxEvents_SinkHelper : IGfpConfigurationTxEvents {
        
        /// <summary>
        /// Connection cookie for transmit configuration events.
        /// </summary>
        public int m_dwCookie;
        
        internal IGfpConfigurationTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IGfpFAdapterConfigurationTxEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IGfpFAdapterConfigurationTxEvents_SinkHelper : IGfpFAdapterConfigurationTxEvents {
        
        /// <summary>
        /// Connection cookie for adapter configuration events.
        /// </summary>
        public int m_dwCookie;
        
        internal IGfpFAdapterConfigurationTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the ITestPreferencesEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ITestPreferencesEvents_SinkHelper : ITestPreferencesEvents {
        
        /// <summary>
        /// Connection cookie for test preference events.
        /// </summary>
        public int m_dwCookie;
        
        internal ITestPreferencesEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IOpticalConnectorInjectionEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IOpticalConnectorInjectionEvents_SinkHelper : IOpticalConnectorInjectionEvents {
        
        /// <summary>
        /// Connection cookie for optical connector injection events.
        /// </summary>
        public int m_dwCookie;
        
        internal IOpticalConnectorInjectionEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// This is the Event sink helper class for the IVcgInjectionRxEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IVcgInjectionRxEvents_SinkHelper : IVcgInjectionRxEvents {
        
        /// <summary>
        /// Connection cookie for receive injection events. It is kept until disconnect.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Only this assembly can create the sink. The cookie starts at 0.
        /// </summary>
        internal IVcgInjectionRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
}

#pragma warning restore 1591
