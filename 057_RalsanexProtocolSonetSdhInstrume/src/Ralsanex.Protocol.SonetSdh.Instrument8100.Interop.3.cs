namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    /// <summary>Provides the implementation that is used to sink the events for the IDs1ConfigurationRxEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IDs1ConfigurationRxEvents_SinkHelper : IDs1ConfigurationRxEvents {
        
        /// <summary>
        /// Connection cookie from the event source; zero until connected. It must be kept unchanged
        /// while the helper is advised, because disconnecting with a different value leaves the
        /// source holding this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal so that only code in this assembly creates helpers and attaches them to a
        /// connection point. The class declares no event methods of its own, so the helper only
        /// holds the connection and forwards nothing.
        /// </summary>
        internal IDs1ConfigurationRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IMultiplexSectionOhStatisticRxEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IMultiplexSectionOhStatisticRxEvents_SinkHelper : IMultiplexSectionOhStatisticRxEvents {
        
        public int m_dwCookie;

        internal IMultiplexSectionOhStatisticRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IGfpConfigurationRxEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IGfpConfigurationRxEvents_SinkHelper : IGfpConfigurationRxEvents {
        
        public int m_dwCookie;

        internal IGfpConfigurationRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the ITu3OhInjectionEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ITu3OhInjectionEvents_SinkHelper : ITu3OhInjectionEvents {
        
        public int m_dwCookie;

        internal ITu3OhInjectionEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IVcgMemberInjectionEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IVcgMemberInjectionEvents_SinkHelper : IVcgMemberInjectionEvents {
        
        public int m_dwCookie;

        internal IVcgMemberInjectionEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IElectricalConnectorStatisticTxEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IElectricalConnectorStatisticTxEvents_SinkHelper : IElectricalConnectorStatisticTxEvents {
        
        public int m_dwCookie;

        internal IElectricalConnectorStatisticTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IPointerAdjustmentStatisticRxEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IPointerAdjustmentStatisticRxEvents_SinkHelper : IPointerAdjustmentStatisticRxEvents {
        
        public int m_dwCookie;

        internal IPointerAdjustmentStatisticRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IHighOrderOhInjectionEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IHighOrderOhInjectionEvents_SinkHelper : IHighOrderOhInjectionEvents {
        
        public int m_dwCookie;

        internal IHighOrderOhInjectionEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IExternalTimingStatisticTxEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IExternalTimingStatisticTxEvents_SinkHelper : IExternalTimingStatisticTxEvents {
        
        public int m_dwCookie;

        internal IExternalTimingStatisticTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IOpticalConnectorStatisticRxEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IOpticalConnectorStatisticRxEvents_SinkHelper : IOpticalConnectorStatisticRxEvents {
        
        public int m_dwCookie;

        internal IOpticalConnectorStatisticRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IRegeneratorSectionOhStatisticRxEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IRegeneratorSectionOhStatisticRxEvents_SinkHelper : IRegeneratorSectionOhStatisticRxEvents {
        
        public int m_dwCookie;

        internal IRegeneratorSectionOhStatisticRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IE3StatisticRxEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IE3StatisticRxEvents_SinkHelper : IE3StatisticRxEvents {
        
        public int m_dwCookie;

        internal IE3StatisticRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IBaseObjectEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IBaseObjectEvents_SinkHelper : IBaseObjectEvents {
        
        /// <summary>
        /// Holds the handler (or a combined chain of handlers) that receives the update text; null
        /// means no subscriber. It is public so the code that wires up the connection can add or
        /// remove handlers on the helper directly.
        /// </summary>
        public IBaseObjectEvents_NotifyUpdateEventHandler m_NotifyUpdateDelegate;

        public int m_dwCookie;

        /// <summary>
        /// Called by the event source on its own thread, so the handler runs there rather than on
        /// the subscriber's thread. The delegate field is read twice, so clearing it from another
        /// thread between the null check and the call would make the call throw.
        /// </summary>
        public void NotifyUpdate(string updatedObjectXml) {
            // With no handler registered the notification is dropped without error, so the source
            // can raise it before anyone subscribes or after everyone has left.
            if ((this.m_NotifyUpdateDelegate != null)) {
                this.m_NotifyUpdateDelegate(updatedObjectXml);
            }
        }

        /// <summary>
        /// Internal construction keeps helper creation inside this assembly, where the cookie and
        /// delegate are set before and after the connection is made.
        /// </summary>
        internal IBaseObjectEvents_SinkHelper() {
            // Zero marks the helper as not yet connected; the cookie from a successful advise
            // replaces it and is needed again to unadvise.
            m_dwCookie = 0;
            // Starts with no subscriber, so an update that arrives before any handler is attached
            // is ignored rather than throwing.
            m_NotifyUpdateDelegate = null;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IBackplaneSynchronizationStatisticTxEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IBackplaneSynchronizationStatisticTxEvents_SinkHelper : IBackplaneSynchronizationStatisticTxEvents {
        
        public int m_dwCookie;

        internal IBackplaneSynchronizationStatisticTxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>Provides the implementation that is used to sink the events for the IVcgStatisticRxEvents interface.</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IVcgStatisticRxEvents_SinkHelper : IVcgStatisticRxEvents {
        
        public int m_dwCookie;

        internal IVcgStatisticRxEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
}
