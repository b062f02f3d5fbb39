using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Per lane pattern unframed configuration page view interface
   /// </summary>
   public interface IPerLanePatternUnframedConfigurationPageView : IApplicationViewContent
   {
      /// <summary>
      /// Gets the Apply to all lanes check selector view item
      /// </summary>
      IBooleanViewItem AllLanes { get; }

      /// <summary>
      /// Gets the couple Rx to Tx check selector view item
      /// </summary>
      IBooleanViewItem CoupledRxToTx { get; }

      /// <summary>
      /// Gets the Transmit pattern value view item
      /// </summary>
      ITextViewItem TxPatternValue { get; }

      /// <summary>
      /// Gets the Receive pattern value view item
      /// </summary>
      ITextViewItem RxPatternValue { get; }

      /// <summary>
      /// Gets the Transmit pattern invert selector view item
      /// </summary>
      IBooleanViewItem TxPatternInvert { get; }

      /// <summary>
      /// Gets the Receive pattern invert selector view item
      /// </summary>
      IBooleanViewItem RxPatternInvert { get; }

      /// <summary>
      /// Gets the Transmit pattern selector view item
      /// </summary>
      IListViewItem TxPattern { get; }

      /// <summary>
      /// Gets the Receive pattern selector view item
      /// </summary>
      IListViewItem RxPattern { get; }

      /// <summary>
      /// Gets the Lanes Label for the tx pattern 
      /// </summary>
      ITextViewItem LanesLabel1 { get; }

      /// <summary>
      /// Gets the Lanes Label for the rx pattern 
      /// </summary>
      ITextViewItem LanesLabel2 { get; }

      /// <summary>
      /// Gets the Lane0 TextView Item
      /// </summary>
      ITextViewItem Lane0 { get; }

      /// <summary>
      /// Gets the Lane1 TextView Item
      /// </summary>
      ITextViewItem Lane1 { get; }

      /// <summary>
      /// Gets the Lane2 TextView Item
      /// </summary>
      ITextViewItem Lane2 { get; }

      /// <summary>
      /// Gets the Lane3 TextView Item
      /// </summary>
      ITextViewItem Lane3 { get; }

      /// <summary>
      /// Gets the Lane4 TextView Item
      /// </summary>
      ITextViewItem Lane4 { get; }

      /// <summary>
      /// Gets the Lane5 TextView Item
      /// </summary>
      ITextViewItem Lane5 { get; }

      /// <summary>
      /// Gets the Lane6 TextView Item
      /// </summary>
      ITextViewItem Lane6 { get; }

      /// <summary>
      /// Gets the Lane7 TextView Item
      /// </summary>
      ITextViewItem Lane7 { get; }

      /// <summary>
      /// Gets the Lane8 TextView Item
      /// </summary>
      ITextViewItem Lane8 { get; }

      /// <summary>
      /// Gets the Lane9 TextView Item
      /// </summary>
      ITextViewItem Lane9 { get; }

      /// <summary>
      /// Gets the Lane10 TextView Item
      /// </summary>
      ITextViewItem Lane10 { get; }

      /// <summary>
      /// Gets the Lane11 TextView Item
      /// </summary>
      ITextViewItem Lane11 { get; }

      /// <summary>
      /// Gets the Lane12 TextView Item
      /// </summary>
      ITextViewItem Lane12 { get; }

      /// <summary>
      /// Gets the Lane13 TextView Item
      /// </summary>
      ITextViewItem Lane13 { get; }

      /// <summary>
      /// Gets the Lane14 TextView Item
      /// </summary>
      ITextViewItem Lane14 { get; }

      /// <summary>
      /// Gets the Lane15 TextView Item
      /// </summary>
      ITextViewItem Lane15 { get; }

      /// <summary>
      /// Gets the Lane16 TextView Item
      /// </summary>
      ITextViewItem Lane16 { get; }

      /// <summary>
      /// Gets the Lane17 TextView Item
      /// </summary>
      ITextViewItem Lane17 { get; }

      /// <summary>
      /// Gets the Lane18 TextView Item
      /// </summary>
      ITextViewItem Lane18 { get; }

      /// <summary>
      /// Gets the Lane19 TextView Item
      /// </summary>
      ITextViewItem Lane19 { get; }

      /// <summary>
      /// Gets the TestPatternRx TextView Item
      /// </summary>
      IList<IListViewItem> TestPatternRx { get; }

      /// <summary>
      /// Gets the invert TextView Item for rx pattern
      /// </summary>
      IList<IBooleanViewItem> PatternInvertRx { get; }

      /// <summary>
      /// Gets the testpattern tx Item
      /// </summary>
      IList<IListViewItem> TestPatternTx { get; }

      /// <summary>
      /// Gets the pattern invert tx slector view item
      /// </summary>
      IList<IBooleanViewItem> PatternInvertTx { get; }

      /// <summary>
      /// Gets the lane sync selector items
      /// </summary>
      IList<IBooleanViewItem> SyncState { get; }

      /// <summary>
      /// Gets the pattern group box view item
      /// </summary>
      ITextViewItem PatternGroupBox { get; }

      /// <summary>
      /// Gets the pattern label for tx
      /// </summary>
      ITextViewItem TxPatternLabel1 { get; }
      
      /// <summary>
      /// Gets the pattern label for tx
      /// </summary>
      ITextViewItem TxPatternLabel2 { get; }

      /// <summary>
      /// Gets the pattern label for tx
      /// </summary>
      ITextViewItem TxPatternLabel3 { get; }

      /// <summary>
      /// Gets the pattern label for rx
      /// </summary>
      ITextViewItem RxPatternLabel1 { get; }
      
      /// <summary>
      /// Gets the pattern label for rx
      /// </summary>
      ITextViewItem RxPatternLabel2 { get; }

      ///<summary>
      /// Gets the pattern label for rx
      /// </summary>
      ITextViewItem RxPatternLabel3 { get; }

      /// <summary>
      /// Gets the pattern group box
      /// </summary>
      ITextViewItem PatternGB { get; }

      /// <summary>
      /// Gets the AbbreviationLabelTx
      /// </summary>
      ITextViewItem InvertAbbreviationLabel1 { get; }

      /// <summary>
      /// Gets the invert abbreviation label
      /// </summary>
      ITextViewItem InvertAbbreviationLabel2 { get; }

      /// <summary>
      /// Gets the invert abbreviation label
      /// </summary>
      ITextViewItem InvertAbbreviationLabel3 { get; }

      /// <summary>
      /// Gets the invert abbreviation label
      /// </summary>
      ITextViewItem InvertAbbreviationLabel4 { get; }

      /// <summary>
      /// Sets the unframed lane configuration.
      /// </summary>
      /// <param name="unframedLaneConfiguration">The unframed lane configuration.</param>
      void SetUnframedLaneConfiguration(UnframedLaneConfiguration unframedLaneConfiguration);
   }
}
