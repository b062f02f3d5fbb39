/*
 * Exposes a COM receive-side statistic object to .NET, with no managed logic of its own. Every
 * member is extern with InternalCall, so the runtime's COM interop layer forwards each call to the
 * object created from the class ID in the Guid attribute. State and value-range queries keyed by a
 * member-ID string use the low dispatch IDs. Alarm, error, trace and signal-label queries use the
 * higher ones. Change notifications arrive through the NotifyUpdate event, which is hooked up
 * through the event source interfaces listed on the class.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHopStatisticRxEvents\0\0"))]
    [Guid("98A94756-D536-4C7E-ABAC-9E4FDF2D50DB")]
    public class ComHopStatisticRxClass : IHopStatisticRx, ComHopStatisticRx, IBaseObjectEvents_Event, IHopStatisticRxEvents_Event {
        /// <summary>
        /// Subscribing attaches a managed sink to the COM object's connection point through the
        /// interop layer rather than to a managed delegate list.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;

        #region Methods

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType AlarmType);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComError GetError([In()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType errorType);
        #endregion

        #region Properties

        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispId(27)] get;
        }
        
        public virtual extern string Trace
        {
            // The trace text is returned as a BSTR and surfaces as a managed string.
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispId(28)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }
        
        public virtual extern bool TraceValidityStatus
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispId(29)] get;
        }
        
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathSignalLabelSdh PathSignalLabel
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispId(30)] get;
        }
        #endregion

    }

}
