using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Special class to help to trace unhandled framework errors 
   /// </summary>
   [Serializable]
   public class UnhandledBusyReason : BusyReason, IUnhandledBusyReason
   {
      /// <summary>
      /// This may be null; the constructor stores the argument unchecked and the property returns
      /// it as is.
      /// </summary>
      private IBusyReason m_unhandledReason;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="unhandledReason">Unhandled reason</param>
      public UnhandledBusyReason(IBusyReason unhandledReason)
         : base(InstrumentServices.BusyTestUnhandledBusyReasonID)
      {
         m_unhandledReason = unhandledReason;
      }

      #region IUnhandledBusyReason property

      IBusyReason IUnhandledBusyReason.UnhandledReason 
      { 
         get { return m_unhandledReason; } 
      }

      #endregion
   }
}
