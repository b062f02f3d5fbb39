using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern Report View 
   /// </summary>
   public interface IPatternReportView : IApplicationViewContent
   {
      /// <summary>
      /// Gets or sets report view mode
      /// </summary>
      PatternReportViewMode ViewMode { get; set; }

      /// <summary>
      /// Gets the live traffic check box view
      /// </summary>
      IBooleanViewItem LiveTraffic { get; }

      /// <summary>
      /// Gets the invert pattern check box view
      /// </summary>
      IBooleanViewItem Invert { get; }

      /// <summary>
      /// Gets the user pattern value waterfall view
      /// </summary>
      ITextViewItem UserPatternValue { get; }

      /// <summary>
      /// Gets the pattern list view
      /// </summary>
      IListViewItem PatternList { get; }

      /// <summary>
      ///  Set the Live traffic widget to display its availability
      /// </summary>
      /// <param name="isAvailable">indicates if the live traffic option status</param>
      void SetLiveTrafficStatusView(bool isAvailable);
   }
}
