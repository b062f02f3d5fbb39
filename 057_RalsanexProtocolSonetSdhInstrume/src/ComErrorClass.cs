/*
 * Wraps a COM object that holds one error's states and counters. The ComError interface it
 * implements is the type the receive statistic's GetError returns. It declares no event interfaces
 * and none of the five shared members, so its dispatch ids start at 1 for its own read-only
 * properties. Each getter is a separate call into the COM object.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C925ACE9-77D0-444C-85FC-E6C01C8B7511")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComErrorClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IError, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComError {
        
        /// <summary>
        /// Current and history states share the EAlarmState enum, so they can be compared directly.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EAlarmState CurrentState
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EAlarmState HistoryState
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// A plain int, so it never comes back as null.
        /// </summary>
        public virtual extern int ErroredSeconds
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Count is a VARIANT in object while ErroredSeconds is an int, so Count needs a type check
        /// before unboxing.
        /// </summary>
        public virtual extern object Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] get;
        }
        
        /// <summary>
        /// A double read from the object, not computed here from Count.
        /// </summary>
        public virtual extern double Rate
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
    }
}
