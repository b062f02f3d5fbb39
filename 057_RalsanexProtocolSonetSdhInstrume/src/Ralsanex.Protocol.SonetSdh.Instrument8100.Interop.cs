/*
 * Defines sealed COM event-sink classes, one for each event interface from the instrument
 * definition interop. Each sink keeps a public cookie field that its internal constructor sets to
 * zero. Only the instrument-events sink does any work: it holds two public delegate fields and,
 * when one is set, passes the incoming description or state straight to it. When that delegate is
 * unset, the callback returns without acting. The other sinks add no members beyond the cookie.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated. COM callers therefore reach
    /// this sink only through IGfpChannelConfigurationRxEvents, and the same holds for every sink
    /// below.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IGfpChannelConfigurationRxEvents_SinkHelper : IGfpChannelConfigurationRxEvents
    {
        /// <summary>
        /// It is public so code outside the class can store the cookie alongside the sink. Within
        /// this file it is only ever set to zero.
        /// </summary>
        public Int32 m_dwCookie;

        /// <summary>
        /// The constructor is internal, so only this assembly can create sinks. Code outside it can
        /// only use sink instances this assembly hands out.
        /// </summary>
        internal IGfpChannelConfigurationRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IInstrumentEvents_SinkHelper : IInstrumentEvents
    {
        /// <summary>
        /// This field is null until a subscriber assigns it, and while it is null,
        /// EvStateDescriptionChanged does nothing. Assigning the field replaces any earlier
        /// handler, so several handlers must be merged into one combined delegate before
        /// assignment.
        /// </summary>
        public IInstrumentEvents_EvStateDescriptionChangedEventHandler m_EvStateDescriptionChangedDelegate;

        public IInstrumentEvents_EvStateChangedEventHandler m_EvStateChangedDelegate;

        public Int32 m_dwCookie;

        /// <summary>
        /// Both delegates start out null. A callback that arrives before any handler is attached is
        /// therefore dropped instead of raising a null-delegate exception.
        /// </summary>
        internal IInstrumentEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_EvStateDescriptionChangedDelegate = null;
            m_EvStateChangedDelegate = null;
        }

        #region IInstrumentEvents Members

        public void EvStateDescriptionChanged(string newDescription)
        {
            if (m_EvStateDescriptionChangedDelegate != null)
            {
                // newDescription is forwarded unchanged. An exception thrown by a subscribed handler
                // propagates back across the COM boundary to the caller of this callback.
                m_EvStateDescriptionChangedDelegate(newDescription);

                return;
            }
        }

        /// <summary>
        /// This follows the same pattern as EvStateChanged's sibling above. The new
        /// EInstrumentState value is forwarded unchanged, or silently discarded when
        /// m_EvStateChangedDelegate is null.
        /// </summary>
        public void EvStateChanged(EInstrumentState newState)
        {
            if (m_EvStateChangedDelegate != null)
            {
                m_EvStateChangedDelegate(newState);

                return;
            }
        }

        #endregion
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IHopInjectionEvents_SinkHelper : IHopInjectionEvents
    {
        public Int32 m_dwCookie;

        internal IHopInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDs3ConfigurationRxEvents_SinkHelper : IDs3ConfigurationRxEvents
    {
        public Int32 m_dwCookie;

        internal IDs3ConfigurationRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPointerAdjustmentInjectionEvents_SinkHelper : IPointerAdjustmentInjectionEvents
    {
        public Int32 m_dwCookie;

        internal IPointerAdjustmentInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITu3InjectionEvents_SinkHelper : ITu3InjectionEvents
    {
        public Int32 m_dwCookie;

        internal ITu3InjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDs3InjectionEvents_SinkHelper : IDs3InjectionEvents
    {
        public Int32 m_dwCookie;

        internal IDs3InjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IE4InjectionEvents_SinkHelper : IE4InjectionEvents
    {
        public Int32 m_dwCookie;

        internal IE4InjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITu3OhStatisticRxEvents_SinkHelper : ITu3OhStatisticRxEvents
    {
        public Int32 m_dwCookie;

        internal ITu3OhStatisticRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IE3ConfigurationTxEvents_SinkHelper : IE3ConfigurationTxEvents
    {
        public Int32 m_dwCookie;

        internal IE3ConfigurationTxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IMultiplexSectionInjectionEvents_SinkHelper : IMultiplexSectionInjectionEvents
    {
        public Int32 m_dwCookie;

        internal IMultiplexSectionInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IGfpOhStatisticRxEvents_SinkHelper : IGfpOhStatisticRxEvents
    {
        public Int32 m_dwCookie;

        internal IGfpOhStatisticRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IE4ConfigurationRxEvents_SinkHelper : IE4ConfigurationRxEvents
    {
        public Int32 m_dwCookie;

        internal IE4ConfigurationRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IE2StatisticRxEvents_SinkHelper : IE2StatisticRxEvents
    {
        public Int32 m_dwCookie;

        internal IE2StatisticRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
