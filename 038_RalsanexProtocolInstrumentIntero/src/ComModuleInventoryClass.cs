/*
 * Declares a runtime-callable wrapper for one COM class, identified by the Guid attribute. Every
 * member is extern and has no managed body, so each call is forwarded to the COM method with the
 * dispatch ID in its DispId attribute. ClassInterfaceType.None stops a class interface being
 * generated, so callers work through IModuleInventory or ComModuleInventory. The three
 * ComSourceInterfaces types let the runtime connect the NotifyUpdate and ObjectChanged events to
 * COM connection points.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("989DF070-4C82-4B59-8EA0-25B6044AE0A1"), ComSourceInterfaces(typeof(IModuleInventoryEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
    public class ComModuleInventoryClass : IModuleInventory, ComModuleInventory, IModuleInventoryEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Adding or removing a handler is passed by the runtime to the COM event sources named in
        /// ComSourceInterfaces, not stored in a managed field.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// The result is marshalled as an IDispatch pointer, so its static type is object and
        /// callers must cast it to the interface they need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Read-only from managed code because only a getter is declared, and the same dispatch ID
        /// 7 sits on both the property and its getter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern ComModuleDescriptionList ModuleDescriptionList { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern ComHardwareOptionList HardwareOptionList { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern ComSoftwarePackageList SoftwarePackageList { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
