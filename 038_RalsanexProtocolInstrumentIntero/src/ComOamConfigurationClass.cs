/*
 * Declares a runtime-callable wrapper for a COM configuration object that offers the shared state,
 * limit, clone and member-list calls and the two change events. It adds two calls that return list
 * wrappers and a no-argument SendLoopbackRequest. Each extern member is forwarded to the COM
 * method with the matching dispatch ID.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("C66DE4E7-D70C-45C4-AF1E-ABD7657427B0"), ComSourceInterfaces(typeof(IOamConfigurationEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
    public class ComOamConfigurationClass : IOamConfiguration, ComOamConfiguration, IOamConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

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
        /// Dispatch IDs here are 57, 55 and 53, out of declaration order, so each attribute must
        /// keep its own number if members are reordered.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(57)]
        public virtual extern ComOamModeList GetAvailableOamModes();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(55)]
        public virtual extern ComOamLoopbackRequestList GetAvailableLoopbackRequests();
        
        /// <summary>
        /// It takes no arguments, so anything it acts on comes from the COM object's current state,
        /// and a failing HRESULT is thrown as an exception rather than returned.
        /// </summary>
        [DispId(53)]
        public virtual extern void SendLoopbackRequest();
    }
}
