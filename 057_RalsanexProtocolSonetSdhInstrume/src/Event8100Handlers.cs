/*
 * Declares sealed helper objects that each implement one instrument event interface so they can be
 * passed to COM as event receivers. Each helper keeps a public int cookie that starts at zero and
 * can be set and read by outside code. Only the Instrument8100 events helper has behaviour: its
 * two notification methods forward progress and state to public delegate fields that a subscriber
 * assigns. The other helpers declare nothing here but the cookie and a constructor that zeroes it.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is produced for COM, so COM clients reach
    /// each of these objects only through the event interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDs3ConfigurationTxEvents_SinkHelper : IDs3ConfigurationTxEvents
    {
        /// <summary>
        /// Public so code outside the class can store and read it; nothing in this class uses the
        /// value beyond zeroing it in the constructor.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the helper.
        /// </summary>
        internal IDs3ConfigurationTxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IOpticalConnectorConfigurationTxEvents_SinkHelper : IOpticalConnectorConfigurationTxEvents
    {
        public int m_dwCookie;

        internal IOpticalConnectorConfigurationTxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IVcgConfigurationRxEvents_SinkHelper : IVcgConfigurationRxEvents
    {
        public int m_dwCookie;

        internal IVcgConfigurationRxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IE2ConfigurationTxEvents_SinkHelper : IE2ConfigurationTxEvents
    {
        public int m_dwCookie;

        internal IE2ConfigurationTxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ILowOrderOhStatisticRxEvents_SinkHelper : ILowOrderOhStatisticRxEvents
    {
        public int m_dwCookie;

        internal ILowOrderOhStatisticRxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IE1ConfigurationRxEvents_SinkHelper : IE1ConfigurationRxEvents
    {
        public int m_dwCookie;

        internal IE1ConfigurationRxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    /// <summary>
    /// This is the only helper in the file that does more than hold a cookie: it turns incoming
    /// notifications into delegate calls.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IInstrument8100Events_SinkHelper : IInstrument8100Events
    {
        public int m_dwCookie;
        /// <summary>
        /// Both delegate fields are public and start null. A subscriber assigns a handler to each
        /// one it wants, and a field left null means that notification is dropped.
        /// </summary>
        public IInstrument8100Events_NotifyPwUpUpdateProgressEventHandler m_NotifyPwUpUpdateProgressDelegate;
        public IInstrument8100Events_NotifyFwUpdateProgressEventHandler m_NotifyFwUpdateProgressDelegate;

        /// <summary>
        /// progress and state are handed to the delegate unchanged; no range check or mapping is done
        /// here.
        /// </summary>
        public void NotifyPwUpUpdateProgress(int progress, EPowerUpOperationState state)
        {
            // The null check makes a notification with no subscriber return without doing
            // anything, rather than throwing.
            if (this.m_NotifyPwUpUpdateProgressDelegate != null)
            {
                this.m_NotifyPwUpUpdateProgressDelegate(progress, state);
            }
        }

        /// <summary>
        /// Works the same way as the PwUp method, but the state it passes on is an EOperationState
        /// instead of an EPowerUpOperationState.
        /// </summary>
        public void NotifyFwUpdateProgress(int progress, EOperationState state)
        {
            if (this.m_NotifyFwUpdateProgressDelegate != null)
            {
                this.m_NotifyFwUpdateProgressDelegate(progress, state);
            }
        }

        internal IInstrument8100Events_SinkHelper()
        {
            // Clearing both delegates along with the cookie means a new helper drops every
            // notification until a handler is assigned.
            this.m_dwCookie = 0;
            this.m_NotifyPwUpUpdateProgressDelegate = null;
            this.m_NotifyFwUpdateProgressDelegate = null;
        }
    }

    /// <summary>
    /// Like the other cookie-only helpers, this one adds no members beyond the cookie and its
    /// zeroing constructor.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IBackplaneSynchronizationConfigurationTxEvents_SinkHelper : IBackplaneSynchronizationConfigurationTxEvents
    {
        public int m_dwCookie;

        internal IBackplaneSynchronizationConfigurationTxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IVcgInjectionEvents_SinkHelper : IVcgInjectionEvents
    {
        public int m_dwCookie;

        internal IVcgInjectionEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IE3ConfigurationRxEvents_SinkHelper : IE3ConfigurationRxEvents
    {
        public int m_dwCookie;

        internal IE3ConfigurationRxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IRegeneratorSectionOhInjectionEvents_SinkHelper : IRegeneratorSectionOhInjectionEvents
    {
        public int m_dwCookie;

        internal IRegeneratorSectionOhInjectionEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    /// <summary>
    /// This last helper follows the same cookie-only pattern, and its constructor zeroes the cookie
    /// just as the others do.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IHopStatisticRxEvents_SinkHelper : IHopStatisticRxEvents
    {
        public int m_dwCookie;

        internal IHopStatisticRxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
