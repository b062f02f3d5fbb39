namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    /// <summary>
    ///Klasse Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpConfigurationRx
    ///</summary>
    [ComImportAttribute()]
    [GuidAttribute("3FA97059-35B1-4A33-9EAD-B7D5E389888A")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute(typeof(IBaseObjectEvents), typeof(IGfpConfigurationRxEvents))]
    public class ComGfpConfigurationRxClass : IGfpConfigurationRx, ComGfpConfigurationRx, IBaseObjectEvents_Event, IGfpConfigurationRxEvents_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpConfigurationRx.GetObjectState
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpConfigurationRx.GetMemberState
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpConfigurationRx.GetMemberMinValue
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpConfigurationRx.GetMemberMaxValue
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpConfigurationRx.GetAvailableMembers
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpConfigurationRx.GetAvailableCdfUpis
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(50)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComGfpCdfUpiList GetAvailableCdfUpis();
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpConfigurationRx.GetAvailableExtensionModes
        ///</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(51)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComGfpExiList GetAvailableExtensionModes();
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpConfigurationRx->CdfUpi.get
        ///</summary>
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpConfigurationRx->CdfUpi.set
        ///</summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpCdfUpi CdfUpi
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispIdAttribute(52)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispIdAttribute(52)] [param: InAttribute()] set;
        }
        
        
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpConfigurationRx->ExtensionMode.get
        ///</summary>
        /// <summary>
        ///Methode Ralsanex.Protocol.SonetSdh.Instrument8100.ComGfpConfigurationRx->ExtensionMode.set
        ///</summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpExi ExtensionMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispIdAttribute(53)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispIdAttribute(53)] [param: InAttribute()] set;
        }
        
    }
}
