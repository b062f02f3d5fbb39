using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern Dual Rx BERT Errors Report View
   /// </summary>
   public interface IPatternBertDualRxErrorsReportView : IApplicationViewContent
   {
      /// <summary>
      /// Gets the Rx1 port Bit-Error option error view item
      /// </summary>
      IAlarmErrorAppendageViewItem P1BitErrorError { get; }

      /// <summary>
      /// Gets the P1 port BERT Errors counter listview
      /// </summary>
      IAlarmListViewViewItem P1BertErrors { get; }

      /// <summary>
      /// Gets the Rx2 port Bit-Error option error view item
      /// </summary>
      IAlarmErrorAppendageViewItem P2BitErrorError { get; }

      /// <summary>
      /// Gets the P2 port BERT Errors counter listview
      /// </summary>
      IAlarmListViewViewItem P2BertErrors { get; }
   }
}
