/*
 * Declares the managed COM interop surface for an unmanaged import/export component. Calls go
 * outward: ImportExportClass is a ComImport coclass whose extern methods have no managed body, so
 * the runtime forwards each call to the COM object through the interfaces it lists. Events come
 * back inward: the component calls _IImportExportEvents on _IImportExportEvents_SinkHelper, which
 * passes each call on to the delegate stored in its matching field. The two enums carry the
 * file-type codes sent to the SetFileType methods.
 */
[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]
#pragma warning disable 1591

namespace Ralsanex.Pmd.PmdB.PmdFileImportExport.Interop {
    
    
    /// <summary>
    /// Event sink that receives the component's callbacks; ClassInterfaceType.None means COM sees
    /// only the _IImportExportEvents interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IImportExportEvents_SinkHelper : _IImportExportEvents {
        
        /// <summary>
        /// Target invoked by OnExportMeasurementCompleted; while it is null, that event is dropped.
        /// </summary>
        public _IImportExportEvents_OnExportMeasurementCompletedEventHandler m_OnExportMeasurementCompletedDelegate;
        
        /// <summary>
        /// Target invoked by OnExportFilesCompleted; while it is null, that event is dropped.
        /// </summary>
        public _IImportExportEvents_OnExportFilesCompletedEventHandler m_OnExportFilesCompletedDelegate;
        
        /// <summary>
        /// Starts at zero in the constructor; no method in this class reads or changes it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Passes the measurement id and result code through unchanged. With no delegate set, the
        /// call returns without effect, so the component sees a successful callback either way. An
        /// exception thrown by the delegate propagates back into this callback.
        /// </summary>
        public void OnExportMeasurementCompleted(string measureId, int result) {
            if ((this.m_OnExportMeasurementCompletedDelegate != null)) {
                this.m_OnExportMeasurementCompletedDelegate(measureId, result);
                return;
            }
        }
        
        /// <summary>
        /// Forwards the single result code to the delegate, and does nothing when none is set.
        /// </summary>
        public void OnExportFilesCompleted(int result) {
            if ((this.m_OnExportFilesCompletedDelegate != null)) {
                this.m_OnExportFilesCompletedDelegate(result);
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly can create sinks. All fields start empty until callers
        /// assign delegates and the cookie.
        /// </summary>
        internal _IImportExportEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnExportMeasurementCompletedDelegate = null;
            this.m_OnExportFilesCompletedDelegate = null;
        }
    }
    
    /// <summary>
    /// Derives from IUnknown, so calls are bound by vtable position, not by DispId. Member order
    /// must therefore match the unmanaged interface, and inserting or reordering members would call
    /// the wrong slot.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(((short)(256)))]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("8858495C-4D2D-48D0-A116-1B1A7CA0E7B9")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConvertTo {
        
        /// <summary>
        /// The file name is passed in as a BSTR. The result comes back as an interface pointer
        /// wrapped as an Inspection from the results interop namespace.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Ralsanex.Pmd.PmdB.Results5500B.Interop.Inspection FromPmdFileToPmdBObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileName);
    }
    
    /// <summary>
    /// Dual interface. Callers may bind through the vtable, where member order counts, or through
    /// IDispatch, where the DispIds below are used. Both must agree with the component's type
    /// library.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("85B5513C-9F1B-4D37-9244-E9EA172ADC34")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IDataSelector {
        
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SelectAll();
        
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnselectAll();
    }
    
    /// <summary>
    /// Each method takes a file name marshaled as a BSTR, or takes no argument at all.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("8F094BB9-7AA5-4FFA-B66C-3CE5A11905CC")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IFile {
        
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileName);
        
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileName);
        
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
    }
    
    /// <summary>
    /// The eFileType arguments cross as their integer values. ComAliasName only records the
    /// type-library alias of the enum.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("3059E10F-6FAF-4C9D-AA6A-792395AA0DEF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IImportExport {
        
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFileTypeExport([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Ralsanex.Pmd.PmdB.PmdFileImportExport.Interop.eFileType")] eFileType ft);
        
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFileTypeImport([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Ralsanex.Pmd.PmdB.PmdFileImportExport.Interop.eFileType")] eFileType ft);
        
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MakeFile();
    }
    
    /// <summary>
    /// Coclass wrapper. ComSourceInterfaces names _IImportExportEvents as the outgoing event
    /// interface, in a null-terminated list. A cast to any of the implemented interfaces queries
    /// the COM object for that interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(((short)(2)))]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Pmd.PmdB.PmdFileImportExport.Interop._IImportExportEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("ACE8AE68-AA27-4E70-974A-51BBF730F6DA")]
    public class ImportExportClass : IImportExport, ImportExport, _IImportExportEvents_Event, IDataSelector, IFile, IConvertTo {
        
        /// <summary>
        /// Extern with InternalCall: there is no managed code, and the runtime dispatches the call
        /// to the COM object. The attributes repeat those on IImportExport so both bindings match.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFileTypeExport([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Ralsanex.Pmd.PmdB.PmdFileImportExport.Interop.eFileType")] eFileType ft);
        
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFileTypeImport([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Ralsanex.Pmd.PmdB.PmdFileImportExport.Interop.eFileType")] eFileType ft);
        
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MakeFile();
        
        /// <summary>
        /// Implements IDataSelector.SelectAll. Like the members that follow, it carries no DispId
        /// here and maps to the interface member of the same signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SelectAll();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnselectAll();
        
        /// <summary>
        /// Implements IFile.Add. The file name is marshaled as a BSTR, exactly as declared on
        /// IFile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileName);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileName);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Implements IConvertTo, which has the same signature and marshaling. It returns the
        /// Inspection object built by the component from the named file.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Pmd.PmdB.Results5500B.Interop.Inspection FromPmdFileToPmdBObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileName);
    }
    
    /// <summary>
    /// Handler shape for the files-completed event. It takes the same single int as
    /// _IImportExportEvents.OnExportFilesCompleted, and ComVisible(false) keeps it out of COM
    /// exports.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IImportExportEvents_OnExportFilesCompletedEventHandler(int lResult);
    
    /// <summary>
    /// Handler shape for the per-measurement event. The id is marshaled as a BSTR so it matches the
    /// event interface method it is bound to.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IImportExportEvents_OnExportMeasurementCompletedEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrMeasureId, int lResult);
    
    /// <summary>
    /// IDispatch-only interface. The component raises events through Invoke, so the DispId of each
    /// method, not its order, decides which one runs.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.Guid("A77EC055-B04C-4ECE-A486-BF66A85F2219")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _IImportExportEvents {
        
        /// <summary>
        /// Raised with DispId 1. The sink forwards the id and result code unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnExportMeasurementCompleted([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrMeasureId, int lResult);
        
        /// <summary>
        /// Raised with DispId 2, carrying only a result code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnExportFilesCompleted(int lResult);
    }
    
    /// <summary>
    /// Same names and values as eFileType. Both enums must keep 0, 1 and 2 aligned with the
    /// unmanaged definitions.
    /// </summary>
    public enum __MIDL___MIDL_itf_PmdFileImportExport_0000_0001 {
        
        FT_PMD5500 = 0,
        
        FT_PMD5500B = 1,
        
        FT_TXT = 2,
    }
    
    /// <summary>
    /// Type taken by SetFileTypeExport and SetFileTypeImport. For example, passing FT_TXT sends the
    /// integer 2 to the component.
    /// </summary>
    public enum eFileType {
        
        FT_PMD5500 = 0,
        
        FT_PMD5500B = 1,
        
        FT_TXT = 2,
    }
}
#pragma warning restore 1591
