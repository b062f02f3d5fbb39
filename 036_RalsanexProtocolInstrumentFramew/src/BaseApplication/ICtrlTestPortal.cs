using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// This is the application interface to the TestPortal object.
   /// The main responsibilities are "Test administration"
   /// The test portal fill also component (I can find just rigth one,
   /// I can Send() a TestTemplate to the TestSetup to be processed
   /// When the For-Each-Communication-Channel provides a new object of a given type 
   /// this interface will load the templete and then active it.
   /// </summary>
   public interface ICtrlTestPortal : System.IDisposable, ICtrlTestPortalSetup, Instrument.IProtocolInstrumentTestPortal
   {
      /// <summary>
      /// Access the object shipment manager
      /// </summary>
      IObjectShipmentManager ObjectShipmentManager
      {
         // Combined with ICtrlTestPortalSetup, this is the full portal control surface; it is also
         // IDisposable, so owners must dispose it.
         get;
      }

      /// <summary>
      /// Get Candidate Test
      /// </summary>
      ICtrlTestPortalSetup GetCandidateTest();

      /// <summary>
      /// Apply Candidate Test
      /// </summary>
      /// <param name="testPortalToApply"></param>
      void ApplyCandidateTest(ICtrlTestPortalSetup testPortalToApply);

      /// <summary>
      /// Cancel Candidate Test
      /// </summary>
      /// <param name="testPortalToCancel"></param>
      void CancelCandidateTest(ICtrlTestPortalSetup testPortalToCancel);

      /// <summary>
      /// Provides access to the TestReadyNotifier
      /// </summary>
      ITestReadyNotifier TestReadyNotifier
      {
         // The notifiers are exposed as properties so listeners register on them rather than on
         // the portal.
         get;
      }

      /// <summary>
      /// Provides access to the BusyNotifier
      /// </summary>
      IBusyNotifier BusyNotifier
      {
         // Busy reasons passed to this notifier must be fresh instances, not reused until the
         // matching EndBusy.
         get;
      }

      /// <summary>
      /// Provides access to the ConfirmationTokenProvider
      /// </summary>
      IConfirmationTokenProvider ConfirmationTokenProvider
      {
         get;
      }

      /// <summary>
      /// Provides access to the TestCaseHandler
      /// </summary>
      ITATestCaseHandler TestCaseHandler
      {
         // Handler and inventory accessors expose the portal's subsystems; nothing here states
         // whether they may be null.
         get;
      }

      /// <summary>
      /// Provides access to the Module Inventory
      /// </summary>
      ITAModuleInventory ModuleInventory
      {
         // This is returned by reference through the interface, and the contract says nothing of
         // copying.
         get;
      }

      /// <summary>
      /// Get a copy of the Report, objects and TestPortal interface
      /// </summary>
      /// <param name="testPortal"></param>
      /// <param name="objectShipmentManager"></param>
      void GetReportPortal(out ICtrlTestPortal testPortal, out IObjectShipmentManager objectShipmentManager);

      /// <summary>
      /// Allow to inform the test portal that a report data operation is pending. Now by default, the report is frozen
      /// This is used to retained the data until the GUI notify him that the result was retreaved.
      /// </summary>
      IDbData<IOperationState> ReportDataOperation
      {
         // A pending operation here keeps report data frozen until the GUI signals that the result
         // was fetched.
         get;
      }

      /// <summary>
      /// This object is legacy
      /// </summary>
      void Freeze();

      /// <summary>
      /// This object is legacy
      /// </summary>
      void Unfreeze();
   }
}
