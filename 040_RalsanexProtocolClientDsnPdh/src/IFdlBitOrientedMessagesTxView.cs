/*
 * Tx view contract for Fdl bit-oriented messages. The priority and command/response codewords are
 * list items, each with a label, and an amount text item with its label goes with
 * command/response. Priority injection is a boolean item, while command/response injection is a
 * button item.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IFdlBitOrientedMessagesTxView : IApplicationViewContent
    {   
        IListViewItem CodewordPriorityViewItem { get; }	
		
		ITextViewItem CodewordPriorityLabelViewItem { get; }	

        IListViewItem CodewordCommandResponseViewItem { get; }	

		ITextViewItem CodewordCommandResponseLabelViewItem { get; }	
	
        ITextViewItem AmountCommandResponseViewItem { get; }	
        
        ITextViewItem AmountCommandResponseLabelViewItem { get; }	

        IBooleanViewItem InjectPriorityViewItem { get; }	
	
        IButtonViewItem InjectCommandResponseViewItem { get; }
    }
}
