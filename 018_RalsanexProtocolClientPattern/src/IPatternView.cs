using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern configuration View 
   /// </summary>
   public interface IPatternView : IApplicationViewContent
   {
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
   }
}
