/*
 * Exposes a COM object's read-only counters and ratios under short names, together with the five
 * shared members and the NotifyUpdate event. Construction creates the registered COM object by
 * class id, and each property getter is a separate call into it. Nothing in the wrapper reads the
 * values as one snapshot, so values read one after another are separate queries. Some counters are
 * plain ints and some are VARIANTs boxed into object, which changes how callers must read them.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    /// <summary>
    /// Class id used to create this COM object; it must be registered for construction to succeed.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("CDC64324-A3BA-4BFC-8EEA-15987A9E996D")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IEpmsStatisticRxEvents\0\0")]
    public class ComEpmsStatisticRxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IEpmsStatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComEpmsStatisticRx, IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IEpmsStatisticRxEvents_Event {
        /// <summary>
        /// Extern event routed through IBaseObjectEvents_Event, as in the other wrappers.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Returned as a VARIANT boxed in object, unlike the int counters that follow. Its boxed
        /// type is set by the COM object and may differ from int, so check it before unboxing.
        /// </summary>
        public virtual extern object Ec
        {
            [System.Runtime.InteropServices.DispIdAttribute(25)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] get;
        }
        
        /// <summary>
        /// Es through Uas are plain ints returned directly, so they are never null and need no type
        /// check.
        /// </summary>
        public virtual extern int Es
        {
            [System.Runtime.InteropServices.DispIdAttribute(26)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        public virtual extern int Ses
        {
            [System.Runtime.InteropServices.DispIdAttribute(27)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        public virtual extern int Efs
        {
            [System.Runtime.InteropServices.DispIdAttribute(28)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        public virtual extern int As
        {
            [System.Runtime.InteropServices.DispIdAttribute(29)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        public virtual extern int Uas
        {
            [System.Runtime.InteropServices.DispIdAttribute(30)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Esr and Sesr are doubles read from the object. The wrapper computes no ratio itself, so
        /// neither is derived from Es or Ses on the managed side.
        /// </summary>
        public virtual extern double Esr
        {
            [System.Runtime.InteropServices.DispIdAttribute(31)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        public virtual extern double Sesr
        {
            [System.Runtime.InteropServices.DispIdAttribute(32)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Another VARIANT-typed count, like Ec, whose boxed type must be checked before use.
        /// </summary>
        public virtual extern object Bbe
        {
            [System.Runtime.InteropServices.DispIdAttribute(33)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] get;
        }
        
        /// <summary>
        /// A double read straight from the COM object, not computed here from Bbe.
        /// </summary>
        public virtual extern double Bber
        {
            [System.Runtime.InteropServices.DispIdAttribute(34)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Sep is an int count and Sepi below is a double. Each is fetched by its own COM call.
        /// </summary>
        public virtual extern int Sep
        {
            [System.Runtime.InteropServices.DispIdAttribute(35)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        public virtual extern double Sepi
        {
            [System.Runtime.InteropServices.DispIdAttribute(36)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// A read-only int with dispatch id 37, the highest id this wrapper uses.
        /// </summary>
        public virtual extern int Dm
        {
            [System.Runtime.InteropServices.DispIdAttribute(37)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
    }
}
