namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Factory to get the Busy Reason used by the Test Framework
   /// </summary>
   public interface IFrameworkBusyReasonFactory
   {
      /// <summary>
      /// Apply Candidate Test Reason
      /// </summary>
      IBusyReason GetApplyCandidateTestReason();

      /// <summary>
      /// Gets the unhandled reason with unknown as the unhandled reason
      /// </summary>
      IUnhandledBusyReason GetUnhandledReason();

      /// <summary>
      /// Provides a special uhandled reason with a precise unhandled reason
      /// </summary>
      /// <param name="unhandledReason">Precise unhandled reason</param>
      IUnhandledBusyReason GetUnhandledReason(IBusyReason unhandledReason);
   }
}
