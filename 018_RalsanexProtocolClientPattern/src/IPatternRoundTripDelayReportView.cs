using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern round trip delay View 
   /// </summary>
   public interface IPatternRoundTripDelayReportView : IApplicationViewContent
   {
      /// <summary>
      /// Gets the Last delay view
      /// </summary>
      ITextViewItem Last { get; }

      /// <summary>
      /// Gets the Minimum delay view
      /// </summary>
      ITextViewItem Minimum { get; }

      /// <summary>
      /// Gets the Maximum delay view
      /// </summary>
      ITextViewItem Maximum { get; }

      /// <summary>
      /// Gets the Average delay view
      /// </summary>
      ITextViewItem Average { get; }

      /// <summary>
      /// Gets the Successful counter view
      /// </summary>
      ITextViewItem Successful { get; }

      /// <summary>
      /// Gets the Failed counter view
      /// </summary>
      ITextViewItem Failed { get; }

      /// <summary>
      /// Gets the unit label view
      /// </summary>
      ITextViewItem DelayUnitLabel { get; }

      /// <summary>
      /// Gets the last delay label view
      /// </summary>
      ITextViewItem LastLabel { get; }

      /// <summary>
      /// Gets the minimum delay label view
      /// </summary>
      ITextViewItem MinimumLabel { get; }

      /// <summary>
      /// Gets the maximum delay label view
      /// </summary>
      ITextViewItem MaximumLabel { get; }

      /// <summary>
      /// Gets the average delay label view
      /// </summary>
      ITextViewItem AverageLabel { get; }

      /// <summary>
      /// Gets the count label view
      /// </summary>
      ITextViewItem CountLabel { get; }

      /// <summary>
      /// Gets the count success label view
      /// </summary>
      ITextViewItem SuccessfulLabel { get; }

      /// <summary>
      /// Gets the count failed label view
      /// </summary>
      ITextViewItem FailedLabel { get; }
   }
}
