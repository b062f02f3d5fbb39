using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern BERT Errors Report View
   /// </summary>
   public interface IPatternBertErrorsReportView : IApplicationViewContent
   {
      /// <summary>
      /// Gets the Bit-Error option error view item
      /// </summary>
      IAlarmErrorAppendageViewItem BitErrorError { get; }

      /// <summary>
      /// Gets the BERT Errors counter listview
      /// </summary>
      IAlarmListViewViewItem BertErrors { get; }
   }
}
