namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    /// <summary>
    ///Klasse Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticTx
    ///</summary>
    [ComImportAttribute()]
    [GuidAttribute("3682B8AC-BD25-4C4D-A736-9388E2DC73E0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute(typeof(IBaseObjectEvents), typeof(IGfpChannelStatisticTxEvents))]
    public class ComGfpChannelStatisticTxClass : IGfpChannelStatisticTx, ComGfpChannelStatisticTx, IBaseObjectEvents_Event, IGfpChannelStatisticTxEvents_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticTx.GetObjectState
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticTx.GetMemberState
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticTx.GetMemberMinValue
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticTx.GetMemberMaxValue
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticTx.GetAvailableMembers
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpChannelStatisticTx.GetCounter
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter GetCounter([InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpChannelCounterTypeTx counterType);
    }
}
