namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    /// <summary>
    ///Klasse Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterStatisticRx
    ///</summary>
    [ComImportAttribute()]
    [GuidAttribute("C0D47C68-A3F7-4E9E-A90E-194B39181655")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute(typeof(IBaseObjectEvents), typeof(IGfpFAdapterStatisticRxEvents))]
    public class ComGfpFAdapterStatisticRxClass : IGfpFAdapterStatisticRx, ComGfpFAdapterStatisticRx, IBaseObjectEvents_Event, IGfpFAdapterStatisticRxEvents_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterStatisticRx.GetObjectState
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterStatisticRx.GetMemberState
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterStatisticRx.GetMemberMinValue
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterStatisticRx.GetMemberMaxValue
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterStatisticRx.GetAvailableMembers
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterStatisticRx.GetCounter
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter GetCounter([InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpFAdapterCounterTypeRx counterType);
    }
}
