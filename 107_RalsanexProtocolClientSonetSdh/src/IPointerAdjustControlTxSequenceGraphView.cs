namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework;
    using global::Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>
    /// View interface of pointer adjust control tx sequence graph  
    /// </summary>
    public interface IPointerAdjustControlTxSequenceGraphView : IApplicationViewContent
    {
        /// <summary>Pointer sequence id ho or lo (ehanced pointer and TU-3 btw any/monitor)</summary>
        PointerSequenceId PointerSequenceId { set; }

        /// <summary>Is sequence periodic </summary>
        bool SequenceIsPeriodic { set; }

        /// <summary>Uses init cool or not </summary>
        bool SequenceUsesInitCool { set; }

        /// <summary>list view item Pointer Sequence Type</summary>
        IListViewItem PointerSequenceTypeListViewItem { get; }

        /// <summary>list view item Increment Decrement</summary>        
        IListViewItem IncrementDecrementListViewItem { get; }

        /// <summary>Text view item T1</summary>
        ITextViewItem T1ViewItem { get; }

        /// <summary>Text view item T2</summary>
        ITextViewItem T2ViewItem { get; }

        /// <summary>Text view item T3</summary>
        ITextViewItem T3ViewItem { get; }

        /// <summary>Text view item T4</summary>
        ITextViewItem T4ViewItem { get; }

        /// <summary>Text view item T5</summary>
        ITextViewItem T5ViewItem { get; }

        /// <summary>Text view item T6</summary>
        ITextViewItem T6ViewItem { get; }

        /// <summary>Text view item T1 Label</summary>
        ITextViewItem T1LabelViewItem { get; }

        /// <summary>Text view item T2 Label</summary>
        ITextViewItem T2LabelViewItem { get; }

        /// <summary>Text view item T3 Label</summary>
        ITextViewItem T3LabelViewItem { get; }

        /// <summary>Text view item T4 Label</summary>
        ITextViewItem T4LabelViewItem { get; }

        /// <summary>Text view item T5 Label</summary>
        ITextViewItem T5LabelViewItem { get; }

        /// <summary>Text view item T6 Label</summary>
        ITextViewItem T6LabelViewItem { get; }

        /// <summary>Text view item status</summary>
        ITextViewItem StatusViewItem { get; }

        /// <summary>Text view of pointer value</summary>
        ITextViewItem PointerValueViewItem { get; }

        /// <summary>Boolean view item on/off (sequence start/stop)</summary>
        IBooleanViewItem PointerSequenceOnOffViewItem { get; }

        /// <summary>Boolean view item init cool on/off</summary>
        IBooleanViewItem InitCoolOnOffViewItem { get; }

        /// <summary>Boolean view item periodic on/off</summary>
        IBooleanViewItem PeriodicOnOffViewItem { get; }

        /// <summary>Sequence title text</summary>
        string SequenceTitleText { set; }

        /// <summary>Propery to define the visibility of increment/decrement pointer value when offset frequency is active</summary>
        bool IsPortFrequencyOffsetActive { set; }   
    }
}
