/*
 * Bridges two .NET events to a COM connection point. Each add call lazily runs Init, creates a
 * sink helper, advises it to get a cookie, stores the delegate in it, and appends it to one shared
 * list. Each remove call finds the first helper holding an equal delegate, unadvises its cookie,
 * and drops the connection point once the list was down to one helper. Dispose unadvises every
 * helper and releases the connection point. All of these methods lock on the instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {


    /// <summary>
    /// Implementation of the 
    /// <c>Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IInstrumentEvents_Event</c>
    /// interface for the provider of the event.
    /// </summary>	
    internal sealed class IInstrumentEvents_EventProvider: IInstrumentEvents_Event, IDisposable {
        void Init() {
            UCOMIConnectionPoint l_connectionPoint = null;
            Guid l_eventsGuid = new Guid(
                new byte[]{(byte)24, (byte)174, (byte)70, (byte)8, (byte)15, (byte)117, (byte)163, (byte)71, (byte)134, (byte)225, (byte)18, (byte)49, (byte)253, (byte)121, (byte)10, (byte)197});

            m_ConnectionPointContainer.FindConnectionPoint(ref l_eventsGuid, out l_connectionPoint);
            m_ConnectionPoint = (UCOMIConnectionPoint)l_connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        /// <summary>
        /// Each call advises a new helper, so adding the same handler twice yields two helpers, two
        /// cookies and two COM subscriptions.
        /// </summary>
        public void add_EvStateDescriptionChanged(IInstrumentEvents_EvStateDescriptionChangedEventHandler eventHandler) {
            lock (this) {
                // A null connection point means nothing is subscribed yet, or the last
                // subscription was removed or cleaned up. Init then looks the connection point up
                // again.
                if (null == m_ConnectionPoint)
                    Init();

                IInstrumentEvents_SinkHelper l_pSink = new IInstrumentEvents_SinkHelper();
                int tmp_dwCookie = 0;
                // Advise runs before the helper is stored; if it throws, the helper never enters
                // the list.
                m_ConnectionPoint.Advise((IInstrumentEvents_SinkHelper)l_pSink, out tmp_dwCookie);
                l_pSink.m_dwCookie = tmp_dwCookie;

                l_pSink.m_EvStateDescriptionChangedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(l_pSink);
            }
        }
        /// <summary>
        /// If no helper matches, or the list is null, this method changes nothing.
        /// </summary>
        public void remove_EvStateDescriptionChanged(IInstrumentEvents_EvStateDescriptionChangedEventHandler eventHandler) {
            lock(this) {
                // cnt is taken before any removal. Example: with two helpers, removing one gives
                // cnt 2, so the connection point stays; with one helper, cnt is 1, so it is
                // released.
                int cnt = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                // look for the helper that holds this event handler
                for (int i=0; i<cnt; ++i) { 
                    IInstrumentEvents_SinkHelper l_SinkHelper = (IInstrumentEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ( (null != l_SinkHelper.m_EvStateDescriptionChangedDelegate) 
                        && (l_SinkHelper.m_EvStateDescriptionChangedDelegate.Equals(eventHandler)) ) {
                        m_aEventSinkHelpers.RemoveAt(i);

                        // The cookie comes from the Advise call in the matching add method.
                        m_ConnectionPoint.Unadvise(l_SinkHelper.m_dwCookie);
                        // Helpers of both events share one list, so the connection point is kept
                        // while a helper of either event remains.
                        if (cnt <= 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Only the first matching helper is removed; a duplicate handler needs a
                        // second remove.
                        break;
                    }
                }
            }
        }
        public void add_EvStateChanged(IInstrumentEvents_EvStateChangedEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint)
                    Init();

                IInstrumentEvents_SinkHelper l_pSink = new IInstrumentEvents_SinkHelper();
                int tmp_dwCookie = 0;
                m_ConnectionPoint.Advise((IInstrumentEvents_SinkHelper)l_pSink, out tmp_dwCookie);
                l_pSink.m_dwCookie = tmp_dwCookie;

                l_pSink.m_EvStateChangedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(l_pSink);
            }
        }
        /// <summary>
        /// This method mirrors the other remove method but matches on the state-changed delegate.
        /// </summary>
        public void remove_EvStateChanged(IInstrumentEvents_EvStateChangedEventHandler eventHandler) {
            lock(this) {
                int cnt = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                // look for the helper that holds this event handler
                for (int i=0; i<cnt; ++i) { 
                    IInstrumentEvents_SinkHelper l_SinkHelper = (IInstrumentEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ( (null != l_SinkHelper.m_EvStateChangedDelegate) 
                        && (l_SinkHelper.m_EvStateChangedDelegate.Equals(eventHandler)) ) {
                        m_aEventSinkHelpers.RemoveAt(i);

                        m_ConnectionPoint.Unadvise(l_SinkHelper.m_dwCookie);
                        if (cnt <= 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        UCOMIConnectionPointContainer	m_ConnectionPointContainer;
        public IInstrumentEvents_EventProvider(object RCW) {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCW;
        }

        ArrayList m_aEventSinkHelpers;
        UCOMIConnectionPoint m_ConnectionPoint;

        #region IDisposable memebers
        /// <summary>
        /// Unadvises every sink and releases the connection point, then calls SuppressFinalize.
        /// </summary>
        public void Dispose() {
            Cleanup();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleanup does nothing when no connection point exists. Otherwise it unadvises each
        /// helper's cookie, releases the connection point, and nulls both fields, so a later add
        /// starts over through Init.
        /// </summary>
        private void Cleanup() {
            lock (this) {
                if (null == m_ConnectionPoint)
                    return;
                int cnt = m_aEventSinkHelpers.Count;
                for (int i=0; i<cnt; ++i) {
                    IInstrumentEvents_SinkHelper l_SinkHelper = (IInstrumentEvents_SinkHelper)m_aEventSinkHelpers[i];
                    m_ConnectionPoint.Unadvise(l_SinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
        #endregion

    }


}
