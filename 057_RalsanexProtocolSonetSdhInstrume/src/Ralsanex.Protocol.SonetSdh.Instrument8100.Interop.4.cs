/*
 * Declares managed types for COM interop with the instrument: fourteen sealed sink-helper classes
 * and one imported COM class with three read-only alarm properties. Each helper implements one
 * events interface and carries an integer cookie that starts at zero. The helpers have no logic of
 * their own, and their constructors are internal, so only code in this assembly creates them; any
 * caller can still read or write the public cookie. The alarm class has no managed bodies: the
 * runtime activates the COM object registered under its GUID and forwards each property read to
 * it.
 */
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    /// <summary>
    /// With ClassInterfaceType.None, no class interface is generated for COM. A COM caller reaches
    /// an instance only through the events interface it implements, and the same holds for every
    /// helper below.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IGfpChannelConfigurationTxEvents_SinkHelper : IGfpChannelConfigurationTxEvents {
        
        /// <summary>
        /// Public and mutable, with no checks. Every instance starts at zero and nothing in this
        /// class changes it afterwards, so any other value has been assigned by outside code.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal, so code outside this assembly can use the type but cannot construct it.
        /// </summary>
        internal IGfpChannelConfigurationTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IHighOrderOhStatisticRxEvents_SinkHelper : IHighOrderOhStatisticRxEvents {
        
        public int m_dwCookie;

        internal IHighOrderOhStatisticRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IGfpFAdapterStatisticTxEvents_SinkHelper : IGfpFAdapterStatisticTxEvents {
        
        public int m_dwCookie;

        internal IGfpFAdapterStatisticTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IRegeneratorSectionInjectionRxEvents_SinkHelper : IRegeneratorSectionInjectionRxEvents {
        
        public int m_dwCookie;

        internal IRegeneratorSectionInjectionRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IMultiplexSectionOhInjectionRxEvents_SinkHelper : IMultiplexSectionOhInjectionRxEvents {
        
        public int m_dwCookie;

        internal IMultiplexSectionOhInjectionRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IGfpChannelInjectionEvents_SinkHelper : IGfpChannelInjectionEvents {
        
        public int m_dwCookie;

        internal IGfpChannelInjectionEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IDs1ConfigurationTxEvents_SinkHelper : IDs1ConfigurationTxEvents {
        
        public int m_dwCookie;

        internal IDs1ConfigurationTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IVcgMemberStatisticRxEvents_SinkHelper : IVcgMemberStatisticRxEvents {
        
        public int m_dwCookie;

        internal IVcgMemberStatisticRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IVcgConfigurationTxEvents_SinkHelper : IVcgConfigurationTxEvents {
        
        public int m_dwCookie;

        internal IVcgConfigurationTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IPatternInjectionEvents_SinkHelper : IPatternInjectionEvents {
        
        public int m_dwCookie;

        internal IPatternInjectionEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IExternalTimingConfigurationTxEvents_SinkHelper : IExternalTimingConfigurationTxEvents {
        
        public int m_dwCookie;

        internal IExternalTimingConfigurationTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>
    /// This class has the same shape as the other helpers: a cookie field and an internal
    /// constructor. It differs only in the events interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IAlarmSummaryEvents_SinkHelper : IAlarmSummaryEvents {
        
        public int m_dwCookie;

        internal IAlarmSummaryEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IFaultMonitoringStatisticEvents_SinkHelper : IFaultMonitoringStatisticEvents {
        
        public int m_dwCookie;

        internal IFaultMonitoringStatisticEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  sealed class IOpticalConnectorStatisticTxEvents_SinkHelper : IOpticalConnectorStatisticTxEvents {
        
        public int m_dwCookie;

        internal IOpticalConnectorStatisticTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// ComImport together with the Guid attribute marks this as the managed view of a COM class.
    /// Constructing it with new asks the runtime to create the COM object registered under that
    /// GUID, and a failure there surfaces as an exception from the constructor.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8AF1B217-0799-4B98-A094-3BF11572BBA5")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComAlarmClass : IAlarm, ComAlarm {
        
        // Properties
        public virtual extern EAlarmState CurrentState {
            // Extern with InternalCall means there is no managed body, and the runtime forwards
            // the read to the COM object. DispId 1 is the dispatch identifier a late-bound caller
            // uses through IDispatch.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only like the others, with dispatch identifier 2. It returns the same EAlarmState
        /// enum type as CurrentState, so both can be compared directly.
        /// </summary>
        public virtual extern EAlarmState HistoryState {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a plain int with dispatch identifier 3. Its range and units come from the COM
        /// object, because nothing on the managed side checks or converts the value.
        /// </summary>
        public virtual extern int AlarmedSeconds {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
