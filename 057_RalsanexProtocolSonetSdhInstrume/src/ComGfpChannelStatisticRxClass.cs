namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    /// <summary>
    ///Klasse Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticRx
    ///</summary>
    [ComImportAttribute()]
    [GuidAttribute("449EE7AA-F557-4105-8F17-DEEFC94B8E51")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute(typeof(IBaseObjectEvents), typeof(IGfpChannelStatisticRxEvents))]
    public class ComGfpChannelStatisticRxClass : IGfpChannelStatisticRx, ComGfpChannelStatisticRx, IBaseObjectEvents_Event, IGfpChannelStatisticRxEvents_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticRx.GetObjectState
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticRx.GetMemberState
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticRx.GetMemberMinValue
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticRx.GetMemberMaxValue
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticRx.GetAvailableMembers
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticRx.GetAlarm
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpChannelAlarmTypeRx AlarmType);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticRx.GetError
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(26)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComError GetError([InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpChannelErrorTypeRx errorType);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticRx.GetCounter
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter GetCounter([InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpChannelCounterTypeRx counterType);
    }
}
