namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework;
    using global::Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using System;


    /// <summary>
    /// View interface of pointer adjust 
    /// </summary>
    public interface IPointerAdjustView : IApplicationViewContent
    {
        /// <summary>HO Rx Container of Pointer Control Object</summary>
        IPointerAdjustControlRxView HoRx { get; }
        
        /// <summary>LO Rx Container of Pointer Control Object</summary>
        IPointerAdjustControlRxView LoRx { get; }
        
        /// <summary>HO Manual - Container of Pointer Control Object</summary>
        IPointerAdjustControlTxManualView HoTxManual { get; }
        
        /// <summary>LO Manual - Container of Pointer Control Object</summary>
        IPointerAdjustControlTxManualView LoTxManual { get; }
        
        /// <summary>HO/LO Tx Sequence - Container of Pointer Control / Sequence Object</summary>
        IPointerAdjustControlTxSequenceGraphView TxSequence { get; }
     
        /// <summary>Transmission direction</summary>
        TransmissionDirection TransmissionDirection { set; }      

        /// <summary>Is low order present </summary>
        bool IsLoTxPresent { set; }

        /// <summary>Is low order present rx</summary>
        bool IsLoRxPresent { set; }

        /// <summary>PointerAdjustSequencialMode</summary>
        PointerAdjustManualSequencialMode PointerAdjustManualSequencialMode { set; }

        /// <summary>
        /// Raised when the user picks manual or sequence mode; the presenter is expected to set
        /// PointerAdjustManualSequencialMode in response.
        /// </summary>
        event EventHandler ManualButtonPushedDown;
        /// <summary>
        /// Counterpart of ManualButtonPushedDown for the sequence container TxSequence.
        /// </summary>
        event EventHandler SequenceButtonPushedDown;
    
        /// <summary>Sequence Mapping</summary>
        string SequenceMapping { set; }
    
    }
}
