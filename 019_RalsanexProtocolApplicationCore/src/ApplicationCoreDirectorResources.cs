/*
 * Tracks whether a test portal and a publication factory are both present, and turns their
 * separate per-resource callbacks into one combined pair of events. A flag is kept for each
 * resource, and every callback updates its flag and then rechecks the pair. A third flag makes the
 * combined events fire only when the pair's state changes. The acquire and release calls for the
 * four resource types pass straight to the base class generic methods.
 */
namespace Ralsanex.Protocol.Application.Core
{
    using System;

    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

    public sealed class ApplicationCoreDirectorResources : BaseApplicationCoreDirectorResources, IApplicationCoreDirectorResourcesCtrl
    {
        public ApplicationCoreDirectorResources()
        {
            // Each registration passes an added callback, which sets that resource's flag, and a
            // removing callback, which clears it; both end in the same pair check.
            RegisterForResourcesAddedNotification<ICtrlTestPortal>(OnTestPortalAdded, OnRemovingTestPortal);
            RegisterForResourcesAddedNotification<IModelPublicationFactory>(OnPublicationFactoryAdded, OnRemovingPublicationFactory);
        }

        public ICtrlTestPortal AcquireTestPortal()
        {
            return AcquireResource<ICtrlTestPortal>();
        }

        public void ReleaseTestPortal()
        {
            ReleaseResource<ICtrlTestPortal>();
        }

        public IModelPublicationFactory AcquireInstrumentModelPublicationFactory()
        {
            return AcquireResource<IModelPublicationFactory>();
        }

        public void ReleaseInstrumentModelPublicationFactory()
        {
            ReleaseResource<IModelPublicationFactory>();
        }

        public ISuspendResumeNotifier AcquireSuspendResumeNotifier()
        {
            return AcquireResource<ISuspendResumeNotifier>();
        }

        public void ReleaseSuspendResumeNotifier()
        {
            ReleaseResource<ISuspendResumeNotifier>();
        }

        public IInstrumentFailureNotifier AcquireInstrumentFailureNotifier()
        {
            return AcquireResource<IInstrumentFailureNotifier>();
        }

        public void ReleaseInstrumentFailureNotifier()
        {
            ReleaseResource<IInstrumentFailureNotifier>();
        }

        /// <summary>
        /// Raised when the second of the two resources arrives, and not raised again until a
        /// removal has been reported.
        /// </summary>
        public event EventHandler TestPortalAndPublicationFactoryAdded;

        public event EventHandler RemovingTestPortalAndPublicationFactory;

        void OnTestPortalAdded()
        {
            m_testPortalAdded = true;
            CheckForTestPortalAndPublicationFactoryNotification();
        }

        void OnRemovingTestPortal()
        {
            m_testPortalAdded = false;
            CheckForTestPortalAndPublicationFactoryNotification();
        }

        void OnPublicationFactoryAdded()
        {
            m_publicationFactoryAdded = true;
            CheckForTestPortalAndPublicationFactoryNotification();
        }

        void OnRemovingPublicationFactory()
        {
            m_publicationFactoryAdded = false;
            CheckForTestPortalAndPublicationFactoryNotification();
        }

        void CheckForTestPortalAndPublicationFactoryNotification()
        {
            // Example: portal added gives no event; factory added fires the added event and sets
            // the pair flag; a second factory added does nothing; portal removing fires the
            // removing event; factory removing then does nothing, because the pair flag is already
            // false.
            if (m_testPortalAdded && m_publicationFactoryAdded)
            {
                if (!m_testPortalAndPublicationFactoryAdded)
                {
                    // With no subscribers the event is skipped but the pair flag is still set, so
                    // a handler attached later gets no catch-up call.
                    if (TestPortalAndPublicationFactoryAdded != null)
                    {
                        TestPortalAndPublicationFactoryAdded(this, EventArgs.Empty);
                    }
                    m_testPortalAndPublicationFactoryAdded = true;
                }
            }
            else if (m_testPortalAndPublicationFactoryAdded)
            {
                if (RemovingTestPortalAndPublicationFactory != null)
                {
                    RemovingTestPortalAndPublicationFactory(this, EventArgs.Empty);
                }
                m_testPortalAndPublicationFactoryAdded = false;
            }
        }

        bool m_testPortalAdded;

        bool m_publicationFactoryAdded;

        bool m_testPortalAndPublicationFactoryAdded;
    }
}
