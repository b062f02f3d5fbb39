/*
 * Connects .NET event handlers to a COM source object's connection point for export-completion
 * notifications. The first subscription looks up the connection point and creates the helper list.
 * Each add advises a new sink helper and keeps it with its cookie. Each remove unadvises the
 * matching helper, and when the last one goes, it releases the connection point so a later add
 * starts over. Add and remove run under a lock on this instance.
 */
namespace Ralsanex.Pmd.PmdB.PmdFileImportExport.Interop {
   using System;
   using System.Runtime.InteropServices;
   using System.Runtime.InteropServices.ComTypes;
   using System.Collections;

   internal sealed partial class _IImportExportEvents_EventProvider : _IImportExportEvents_Event, IDisposable {
      /// <summary>
      /// The cast throws InvalidCastException if the object does not implement
      /// IConnectionPointContainer, so a wrong container fails here and not at the first
      /// subscription.
      /// </summary>
      public _IImportExportEvents_EventProvider(Object container) => m_ConnectionPointContainer = (IConnectionPointContainer)container;

      private void Init() {
         IConnectionPoint pcp = null;
         // The interface identifier is built from a fixed 16-byte array and passed by reference to
         // look up the matching connection point.
         Guid g = new Guid(new byte[] { 0x55, 0xc0, 0x7e, 0xa7, 0x4c, 0xb0, 0xce, 0x4e, 0xa4, 0x86, 0xbf, 0x66, 0xa8, 0x5f, 0x22, 0x19 });
         m_ConnectionPointContainer.FindConnectionPoint(ref g, out pcp);
         m_ConnectionPoint = pcp;
         m_aEventSinkHelpers = new ArrayList();
      }

      public void add_OnExportMeasurementCompleted(_IImportExportEvents_OnExportMeasurementCompletedEventHandler handler) {
         lock (this) {
            // Init runs only while no connection point is held, which is before the first
            // subscription or after the last one was removed.
            if (m_ConnectionPoint == null) {
               Init();
            }
            _IImportExportEvents_SinkHelper eventSinkHelper = new _IImportExportEvents_SinkHelper();
            int cookie;
            // Advise returns a cookie that identifies this one sink, and Unadvise needs that
            // cookie later, so it is kept on the helper.
            m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
            eventSinkHelper.m_dwCookie = cookie;
            eventSinkHelper.m_OnExportMeasurementCompletedDelegate += handler;
            m_aEventSinkHelpers.Add(eventSinkHelper);
         }
      }

      public void remove_OnExportMeasurementCompleted(_IImportExportEvents_OnExportMeasurementCompletedEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers != null) {
               int count = m_aEventSinkHelpers.Count;
               // count is read before RemoveAt, so count == 1 means the helper just removed was
               // the last one. Only the first helper that holds the handler is removed before the
               // loop breaks.
               for (int index = 0; index < count; index++) {
                  _IImportExportEvents_SinkHelper eventSinkHelper = (_IImportExportEvents_SinkHelper)m_aEventSinkHelpers[index];
                  if (eventSinkHelper.m_OnExportMeasurementCompletedDelegate != null && eventSinkHelper.m_OnExportMeasurementCompletedDelegate.Equals(handler)) {
                     m_aEventSinkHelpers.RemoveAt(index);
                     m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                     if (count == 1) {
                        // With the connection point and list set to null, the next add calls Init
                        // again.
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                     }

                     break;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Same pattern as the measurement event, with one sink helper and one Advise per handler.
      /// </summary>
      public void add_OnExportFilesCompleted(_IImportExportEvents_OnExportFilesCompletedEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) {
               Init();
            }
            _IImportExportEvents_SinkHelper eventSinkHelper = new _IImportExportEvents_SinkHelper();
            int cookie;
            m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
            eventSinkHelper.m_dwCookie = cookie;
            eventSinkHelper.m_OnExportFilesCompletedDelegate += handler;
            m_aEventSinkHelpers.Add(eventSinkHelper);
         }
      }

      public void remove_OnExportFilesCompleted(_IImportExportEvents_OnExportFilesCompletedEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers != null) {
               int count = m_aEventSinkHelpers.Count;
               for (int index = 0; index < count; index++) {
                  _IImportExportEvents_SinkHelper eventSinkHelper = (_IImportExportEvents_SinkHelper)m_aEventSinkHelpers[index];
                  if (eventSinkHelper.m_OnExportFilesCompletedDelegate != null && eventSinkHelper.m_OnExportFilesCompletedDelegate.Equals(handler)) {
                     m_aEventSinkHelpers.RemoveAt(index);
                     m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                     if (count == 1) {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                     }

                     break;
                  }
               }
            }
         }
      }

      public void Dispose() {
         // Calls Finalize directly, then asks the runtime not to call this object's finalizer.
         Finalize();
         GC.SuppressFinalize(this);
      }

      private IConnectionPointContainer m_ConnectionPointContainer;
      private ArrayList m_aEventSinkHelpers;
      private IConnectionPoint m_ConnectionPoint;
   }
}
