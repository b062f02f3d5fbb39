namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    /// <summary>
    ///Klasse Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterConfigurationTx
    ///</summary>
    [ComImportAttribute()]
    [GuidAttribute("DA8D339B-9C1D-4593-9DEF-B751C16E7BEE")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute(typeof(IBaseObjectEvents), typeof(IGfpFAdapterConfigurationTxEvents))]
    public class ComGfpFAdapterConfigurationTxClass : IGfpFAdapterConfigurationTx, ComGfpFAdapterConfigurationTx, IBaseObjectEvents_Event, IGfpFAdapterConfigurationTxEvents_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterConfigurationTx.GetObjectState
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterConfigurationTx.GetMemberState
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterConfigurationTx.GetMemberMinValue
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterConfigurationTx.GetMemberMaxValue
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterConfigurationTx.GetAvailableMembers
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterConfigurationTx->InternalPacketSize.get
        ///</summary>
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpFAdapterConfigurationTx->InternalPacketSize.set
        ///</summary>
        public virtual extern int InternalPacketSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispIdAttribute(50)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispIdAttribute(50)] [param: InAttribute()] set;
        }
        
    }
}
