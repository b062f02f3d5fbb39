/*
 * Director resources built on the base director and core resources. Each object is taken with an
 * Acquire call and given back with the matching Release call: the test portal, the instrument
 * model publication factory, and the suspend/resume and instrument failure notifiers. Two events
 * mark when the portal and factory are added and when they are being removed.
 */
using System;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core {
   public interface IApplicationCoreDirectorResources : IBaseApplicationCoreDirectorResources, IApplicationCoreResources {
      #region ITestPortal Members
      ICtrlTestPortal AcquireTestPortal();
      void ReleaseTestPortal();
      IModelPublicationFactory AcquireInstrumentModelPublicationFactory();
      void ReleaseInstrumentModelPublicationFactory();
      ISuspendResumeNotifier AcquireSuspendResumeNotifier();
      void ReleaseSuspendResumeNotifier();
      IInstrumentFailureNotifier AcquireInstrumentFailureNotifier();
      void ReleaseInstrumentFailureNotifier();

      event EventHandler TestPortalAndPublicationFactoryAdded;
      event EventHandler RemovingTestPortalAndPublicationFactory;
      #endregion
   }
}
