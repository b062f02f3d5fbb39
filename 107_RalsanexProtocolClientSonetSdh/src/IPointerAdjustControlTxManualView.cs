namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework;
    using System;

    /// <summary>
    /// View interface of pointer adjust control tx manual  
    /// </summary>
    public interface IPointerAdjustControlTxManualView : IApplicationViewContent
    {
        /// <summary>Title</summary>
        string Title { set; }

        /// <summary>Text view item pointer value</summary>
        ITextViewItem CurrentPointerValueViewItem { get; }
        
        /// <summary>Text view item STW (Step Pointer Value Decrement)</summary>        
        ITextViewItem StepValueDecrementViewItem { get; }
        
        /// <summary>Text view item STW (Step Pointer Value Increment)</summary>        
        ITextViewItem StepValueIncrementViewItem { get; }        

        /// <summary>Text view item Jump (new pointer value)</summary>        
        ITextViewItem JumpPointerValueViewItem { get; }

        /// <summary>Button view item Jump Apply</summary>        
        IButtonViewItem JumpApplyViewItem { get; }
        
        /// <summary>Button view item STW apply</summary>       
        IButtonViewItem StepDecrementViewItem { get; }

        /// <summary>Button view item STW apply</summary>       
        IButtonViewItem StepIncrementViewItem { get; }

        /// <summary>Boolean view item Jump New Data Flag (only in ho pointer adjust)</summary>        
        IBooleanViewItem JumpNewDataFlagViewItem { get; }      
    }
}
