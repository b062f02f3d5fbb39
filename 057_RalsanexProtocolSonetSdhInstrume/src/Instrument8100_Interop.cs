/*
 * Defines sixteen sealed classes, each implementing one event interface from this namespace and
 * holding a single public integer cookie that its internal constructor sets to zero. The classes
 * share no state, call nothing and hold no reference to each other. Each instance only carries its
 * own cookie, which code inside this assembly can create and any holder of the object can read or
 * overwrite. ClassInterfaceType.None stops COM from generating a class interface, so COM clients
 * reach each object only through the interface it implements.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    
    /// <summary>
    /// With no class interface, the sink's COM-visible surface is the interface it implements, not
    /// the class's own public members.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IE4ConfigurationTxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE4ConfigurationTxEvents {
        
        /// <summary>
        /// Public and writable with no guard, so whatever a caller stores stays until the next
        /// write; nothing in these classes reads it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so only code in this assembly can construct the helper, even though the class
        /// itself is public.
        /// </summary>
        internal IE4ConfigurationTxEvents_SinkHelper() {
            // An int field already defaults to zero, so this assignment only makes the starting
            // value explicit.
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ITu3StatisticRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITu3StatisticRxEvents {
        
        /// <summary>
        /// Each helper object keeps its own cookie; instances of different helper classes never
        /// share this field.
        /// </summary>
        public int m_dwCookie;
        
        internal ITu3StatisticRxEvents_SinkHelper() {
            // A fresh instance always starts at zero, so any nonzero value can only come from a
            // later write.
            this.m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// Sealed, so no subclass can add members; the COM-visible surface stays fixed to the
    /// implemented interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IMultiplexSectionOhInjectionEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IMultiplexSectionOhInjectionEvents {
        
        public int m_dwCookie;
        
        internal IMultiplexSectionOhInjectionEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IPatternConfigurationRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternConfigurationRxEvents {
        
        /// <summary>
        /// Plain int with no locking, so concurrent writers from several threads are not
        /// coordinated here.
        /// </summary>
        public int m_dwCookie;
        
        internal IPatternConfigurationRxEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IMultiplexSectionStatisticRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IMultiplexSectionStatisticRxEvents {
        
        public int m_dwCookie;
        
        /// <summary>
        /// Same starting state as every other helper here: cookie zero, nothing else initialised.
        /// </summary>
        internal IMultiplexSectionStatisticRxEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IRegeneratorSectionInjectionEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjectionEvents {
        
        /// <summary>
        /// Stored as a signed int, so any 32-bit value a caller assigns is kept as is, negative
        /// values included.
        /// </summary>
        public int m_dwCookie;
        
        internal IRegeneratorSectionInjectionEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IExternalTimingStatisticRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IExternalTimingStatisticRxEvents {
        
        public int m_dwCookie;
        
        /// <summary>
        /// Outside callers cannot create this helper directly and must get one from code in this
        /// assembly.
        /// </summary>
        internal IExternalTimingStatisticRxEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IGfpChannelStatisticRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelStatisticRxEvents {
        
        public int m_dwCookie;
        
        internal IGfpChannelStatisticRxEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IExternalEthernetStatisticTxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IExternalEthernetStatisticTxEvents {
        
        /// <summary>
        /// Holds only this cookie; the class keeps no other state for the Tx statistics interface.
        /// </summary>
        public int m_dwCookie;
        
        internal IExternalEthernetStatisticTxEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IElectricalConnectorInjectionEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorInjectionEvents {
        
        public int m_dwCookie;
        
        internal IElectricalConnectorInjectionEvents_SinkHelper() {
            // Zero here is the only value the helper itself ever assigns.
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IEpmsStatisticRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IEpmsStatisticRxEvents {
        
        public int m_dwCookie;
        
        internal IEpmsStatisticRxEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ITestStatisticEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestStatisticEvents {
        
        /// <summary>
        /// Like the other helpers, this public field can be changed by anyone holding the object.
        /// </summary>
        public int m_dwCookie;
        
        internal ITestStatisticEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IE1InjectionEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE1InjectionEvents {
        
        public int m_dwCookie;
        
        internal IE1InjectionEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IGfpChannelStatisticTxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelStatisticTxEvents {
        
        public int m_dwCookie;
        
        internal IGfpChannelStatisticTxEvents_SinkHelper() {
            // Resets only this instance's cookie; existing helpers of any class keep their values.
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IE2InjectionEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE2InjectionEvents {
        
        public int m_dwCookie;
        
        internal IE2InjectionEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ILopInjectionRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ILopInjectionRxEvents {
        
        /// <summary>
        /// Last helper in the namespace; same pattern of one public cookie starting at zero.
        /// </summary>
        public int m_dwCookie;
        
        internal ILopInjectionRxEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
}
