using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern round trip delay View 
   /// </summary>
   public interface IPatternRoundTripDelayView : IPatternRoundTripDelayReportView
   {
      /// <summary>
      /// Gets the Mode list view
      /// </summary>
      IListViewItem Mode { get; }

      /// <summary>
      /// Gets the measure delay check box view
      /// </summary>
      IBooleanViewItem MeasureDelay { get; }

      /// <summary>
      /// Gets the status text view
      /// </summary>
      ITextViewItem Status { get; }

      /// <summary>
      /// Gets the reset button view
      /// </summary>
      IButtonViewItem Reset { get; }

      /// <summary>
      /// Gets the Unit list view
      /// </summary>
      IListViewItem Unit { get; }

      /// <summary>
      /// Gets the unit label view
      /// </summary>
      ITextViewItem UnitLabel { get; }

      /// <summary>
      /// Gets the RTD label view
      /// </summary>
      ITextViewItem RtdLabel { get; }

      /// <summary>
      /// Gets the mode label view
      /// </summary>
      ITextViewItem ModeLabel { get; }

      /// <summary>
      /// Gets the measure delay label view
      /// </summary>
      ITextViewItem MeasureDelayLabel { get; }

      /// <summary>
      /// Gets the status label view
      /// </summary>
      ITextViewItem StatusLabel { get; }

      /// <summary>
      /// Gets the reset label view
      /// </summary>
      ITextViewItem ResetLabel { get; }
   }
}
