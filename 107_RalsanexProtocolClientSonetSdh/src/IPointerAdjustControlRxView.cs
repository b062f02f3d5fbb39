namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework;

    /// <summary>
    /// View interface of pointer adjust control rx  
    /// </summary>
    public interface IPointerAdjustControlRxView : IApplicationViewContent
    {
        /// <summary>Title</summary>
        string Title { set; }
        
        /// <summary>Text view item current pointer value</summary>
        ITextViewItem CurrentValueViewItem { get; }
     
        /// <summary>Text view item cummulative pointer</summary>
        ITextViewItem CummulativePtrOffsetViewItem { get; }

        /// <summary>Text view item ptr incr (Increment) seconds</summary> 
        ITextViewItem PtrIncrementSecondsViewItem { get; }

        /// <summary>Text view item ptr decr (Decrement) seconds</summary>
        ITextViewItem PtrDecrementSecondsViewItem { get; }        

        /// <summary>Text view item new ptr (NDF - New Data Flag) seconds</summary>
        ITextViewItem NewPtrNdfSecondsViewItem { get; }

        /// <summary>Text view item new ptr (NO_NDF) seconds</summary>
        ITextViewItem NewPtrNoNdfSecondsViewItem { get; }      

        /// <summary>Text view item ptr incr (Increment) count</summary> 
        ITextViewItem PtrIncrementCountViewItem { get; }

        /// <summary>Text view item ptr decr (Decrement) count</summary>
        ITextViewItem PtrDecrementCountViewItem { get; }

        /// <summary>Text view item new ptr (NDF - New Data Flag) count</summary>
        ITextViewItem NewPtrNdfCountViewItem { get; }

        /// <summary>Text view item new ptr (NO_NDF) count</summary>
        ITextViewItem NewPtrNoNdfCountViewItem { get; }      
    }
}
