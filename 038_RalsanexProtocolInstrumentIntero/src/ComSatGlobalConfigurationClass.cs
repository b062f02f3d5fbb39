/*
 * A managed wrapper for a COM configuration class. It has three settable bool properties, a
 * ResetConfiguration call with no arguments, and the shared DispId 1 to 6 calls. Each property is
 * read and written through one DispId, and the setter issues a property put on the COM object.
 * IBaseObjectEvents2 is the only base event interface listed, so ObjectChanged is the only base
 * event exposed.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    
    
    [ComSourceInterfaces(typeof(ISatGlobalConfigurationEvents), typeof(IBaseObjectEvents2))]
    [Guid("9EAD20AD-9EAC-4891-BA61-4B051245D230")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public partial class ComSatGlobalConfigurationClass : ISatGlobalConfiguration, ComSatGlobalConfiguration, ISatGlobalConfigurationEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// Takes no arguments and returns nothing. Its effect shows only when the properties or
        /// GetObjectState are read afterwards.
        /// </summary>
        [DispId(53)]
        public virtual extern void ResetConfiguration();
        /// <summary>
        /// Assigning true or false sends a property put with DispId 54. MultiServiceTestStatus and
        /// DirectionCouplingStatus follow the same pattern with DispIds 55 and 56.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern bool SingleServiceTestStatus { [System.Runtime.InteropServices.DispId(54)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(54)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern bool MultiServiceTestStatus { [System.Runtime.InteropServices.DispId(55)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(55)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern bool DirectionCouplingStatus { [System.Runtime.InteropServices.DispId(56)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(56)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
