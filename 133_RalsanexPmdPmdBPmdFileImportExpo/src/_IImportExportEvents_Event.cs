namespace Ralsanex.Pmd.PmdB.PmdFileImportExport.Interop {

    /// <summary>
    /// The source interface of ImportExportClass's events (_IImportExportEvents); subscriptions go through
    /// _IImportExportEvents_EventProvider's add_/remove_ methods, one sink per handler.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterface(typeof(_IImportExportEvents), typeof(_IImportExportEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface _IImportExportEvents_Event {
    }

    /// <summary>
    /// The coclass interface: IImportExport with its events, created as ImportExportClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("3059E10F-6FAF-4C9D-AA6A-792395AA0DEF")]
    [System.Runtime.InteropServices.CoClass(typeof(ImportExportClass))]
    public interface ImportExport : IImportExport, _IImportExportEvents_Event {
    }

    internal sealed partial class _IImportExportEvents_EventProvider {
        /// <summary>
        /// Unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize() {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    return;
                }
                foreach (_IImportExportEvents_SinkHelper eventSinkHelper in m_aEventSinkHelpers) {
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                }
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
