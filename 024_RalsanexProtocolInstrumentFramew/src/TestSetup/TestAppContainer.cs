/*
 * Keeps test applications keyed by name and instance in two dictionaries: every added application,
 * and the subset currently included in the test. AddApplication fills the full set.
 * IncludeApplicationInTest and ExcludeApplicationFromTest look an application up there and copy it
 * into, or remove it from, the active set, but only when its direction fits the container's own
 * direction. Name lookups, indexer calls and the save/load and report sub-element lists read the
 * active set, while GetTestApp reads the full set. Disposal walks every added application, whether
 * active or not.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    #region TestAppContainer
    /// <summary>
    /// Dictionary key that combines an application name and an instance number. It is compared by
    /// value, so a freshly built identifier finds an existing entry.
    /// </summary>
    internal class TestAppIdentifier
    {
        public string Name { get; set; }
        public int Instance { get; set; }

        public static bool operator ==(TestAppIdentifier ta1, TestAppIdentifier ta2)
        {
            return ta1.Equals(ta2);
        }
        public static bool operator !=(TestAppIdentifier ta1, TestAppIdentifier ta2)
        {
            return !(ta1 == ta2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying the name hash by 397 before the XOR spreads keys that differ only in
                // instance. For example, a null name with instance 3 hashes to 0 * 397 ^ 3 = 3.
                return ((Name != null ? Name.GetHashCode() : 0) * 397) ^ Instance;
            }
        }

        public bool Equals(TestAppIdentifier other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Uses the static object.Equals, so two null names count as equal.
            return Equals(other.Name, Name) && other.Instance == Instance;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Exact type check, so an instance of a subclass never equals a TestAppIdentifier.
            if (obj.GetType() != typeof (TestAppIdentifier))
            {
                return false;
            }
            return Equals((TestAppIdentifier) obj);
        }
    }
    #endregion

    public class TestAppContainer : ITransmissionDirection, ITestAppContainer, IDisposable, ISaveAndLoadElement, IReportElement
    {
        /// <summary>
        /// Every application passed to AddApplication; include and exclude look applications up
        /// here.
        /// </summary>
        private readonly Dictionary<TestAppIdentifier, ITestApplication> m_allApplications;
        /// <summary>
        /// Subset that takes part in the test; only DoIncludeApplicationInTest adds entries.
        /// </summary>
        private readonly Dictionary<TestAppIdentifier, ITestApplication> m_activeApplications;
        /// <summary>
        /// Fixed at construction; decides which application directions may become active.
        /// </summary>
        private readonly TransmissionDirection m_direction;

        protected TestAppContainer(TransmissionDirection direction)
        {
            m_allApplications = new Dictionary<TestAppIdentifier, ITestApplication>();
            m_activeApplications = new Dictionary<TestAppIdentifier, ITestApplication>();
            m_direction = direction;
        }

        /// <summary>
        /// Adds the application to the active set when its direction is allowed. A Tx app needs a
        /// Tx or Both container, an Rx app needs an Rx or Both container, and a Both app needs a
        /// Both container; otherwise nothing happens. Dictionary.Add throws if the same name and
        /// instance is already active.
        /// </summary>
        private void DoIncludeApplicationInTest(ITestApplication testApplication)
        {
            switch (testApplication.Direction)
            {
                case TransmissionDirection.Tx:
                    {
                        if (m_direction == TransmissionDirection.Both || m_direction == TransmissionDirection.Tx)
                        {
                            TestAppIdentifier identifier = new TestAppIdentifier { Name = testApplication.Name, Instance = testApplication.Instance };
                            m_activeApplications.Add(identifier, testApplication);
                        }
                        break;
                    }
                case TransmissionDirection.Rx:
                    {
                        if (m_direction == TransmissionDirection.Both || m_direction == TransmissionDirection.Rx)
                        {
                            TestAppIdentifier identifier = new TestAppIdentifier { Name = testApplication.Name, Instance = testApplication.Instance };
                            m_activeApplications.Add(identifier, testApplication);
                        }
                        break;
                    }
                case TransmissionDirection.Both:
                    {
                        if (m_direction == TransmissionDirection.Both)
                        {
                            TestAppIdentifier identifier = new TestAppIdentifier { Name = testApplication.Name, Instance = testApplication.Instance };
                            m_activeApplications.Add(identifier, testApplication);
                        }
                        break;
                    }
                default:
                    // Reached only for a direction value other than Tx, Rx or Both.
                    throw new InvalidOperationException("Invalid Direction");
            }
        }

        /// <summary>
        /// Applies the same direction rules as inclusion, so an app that could not be included is
        /// never removed. Removing a key that is not in the active set does nothing.
        /// </summary>
        private void DoExcludeApplicationFromTest(ITestApplication testApplication)
        {
            switch (testApplication.Direction)
            {
                case TransmissionDirection.Tx:
                    {
                        if (m_direction == TransmissionDirection.Both || m_direction == TransmissionDirection.Tx)
                        {
                            TestAppIdentifier identifier = new TestAppIdentifier { Name = testApplication.Name, Instance = testApplication.Instance };
                            m_activeApplications.Remove(identifier);
                        }
                        break;
                    }
                case TransmissionDirection.Rx:
                    {
                        if (m_direction == TransmissionDirection.Both || m_direction == TransmissionDirection.Rx)
                        {
                            TestAppIdentifier identifier = new TestAppIdentifier { Name = testApplication.Name, Instance = testApplication.Instance };
                            m_activeApplications.Remove(identifier);
                        }
                        break;
                    }
                case TransmissionDirection.Both:
                    {
                        if (m_direction == TransmissionDirection.Both)
                        {
                            TestAppIdentifier identifier = new TestAppIdentifier { Name = testApplication.Name, Instance = testApplication.Instance };
                            m_activeApplications.Remove(identifier);
                        }
                        break;
                    }
                default:
                    throw new InvalidOperationException("Invalid Direction");
            }
        }

        protected void AddApplication(ITestApplication testApplication)
        {
            if (testApplication != null)
            {
                TestAppIdentifier identifier = new TestAppIdentifier { Name = testApplication.Name, Instance = testApplication.Instance };
                // Add throws on a duplicate name and instance pair; a null application is ignored
                // without error.
                m_allApplications.Add(identifier, testApplication);
            }
        }

        internal protected ITestApplication GetActiveApplication(string name)
        {
            // Instance 0 is the default when only a name is given.
            return GetActiveApplication(name, 0);
        }

        internal protected ITestApplication GetActiveApplication(string name, int instance)
        {
            ITestApplication application;
            TestAppIdentifier testAppId = new TestAppIdentifier { Name = name, Instance = instance };
            // TryGetValue leaves application null when the key is missing, so callers get null
            // instead of an exception.
            m_activeApplications.TryGetValue(testAppId, out application);
            return application;
        }
        internal protected List<ITestApplication> GetActiveApplications(string name)
        {
            List<ITestApplication> list = new List<ITestApplication>();
            foreach (KeyValuePair<TestAppIdentifier, ITestApplication> kv in m_activeApplications)
            {
                // Collects every active instance of the name; inactive applications are not
                // searched.
                if (kv.Key.Name.Equals(name))
                {
                    list.Add(kv.Value);
                }
            }
            return list;
        }

        internal ITestApplication GetApplication(string name)
        {
            return GetApplication(name, 0);
        }

        internal ITestApplication GetApplication(string name, int instance)
        {
            ITestApplication application;
            TestAppIdentifier testAppId = new TestAppIdentifier { Name = name, Instance = instance };
            m_allApplications.TryGetValue(testAppId, out application);
            return application;
        }

        #region ITransmissionDirection members
        TransmissionDirection ITransmissionDirection.Direction
        {
            get { return m_direction; }
        }
        #endregion

        #region ITestAppContainer members
        void ITestAppContainer.AddObjectsToIndexer(string name, int instance)
        {
            TestAppIdentifier testAppId = new TestAppIdentifier { Name = name, Instance = instance };
            // The indexer throws KeyNotFoundException when the application is not in the active
            // set.
            m_activeApplications[testAppId].AddObjectsToIndexer();
        }
        void ITestAppContainer.RemoveObjectsFromIndexer(string name, int instance)
        {
            TestAppIdentifier testAppId = new TestAppIdentifier { Name = name, Instance = instance };
            m_activeApplications[testAppId].RemoveObjectsFromIndexer();
        }

        void ITestAppContainer.IncludeApplicationInTest(string name, int instance)
        {
            ITestApplication testApplication;
            TestAppIdentifier testAppId = new TestAppIdentifier { Name = name, Instance = instance };
            m_allApplications.TryGetValue(testAppId, out testApplication);
            // Only applications already added to the container can be included; the direction
            // check follows in DoIncludeApplicationInTest.
            Guard.ThrowIfTrue(testApplication == null, new InvalidOperationException("Including an application not present in the container"));
            DoIncludeApplicationInTest(testApplication);
        }

        void ITestAppContainer.ExcludeApplicationFromTest(string name, int instance)
        {
            ITestApplication testApplication;
            TestAppIdentifier testAppId = new TestAppIdentifier { Name = name, Instance = instance };
            m_allApplications.TryGetValue(testAppId, out testApplication);
            // An unknown name and instance fails here, while a known but inactive application
            // passes and is then left as is.
            Guard.ThrowIfTrue(testApplication == null, new InvalidOperationException("Excluding an application not present in the container"));
            DoExcludeApplicationFromTest(testApplication);
        }

        ITestApplication ITestAppContainer.GetTestApp(string name, int instance)
        {
            // Reads the full set, so inactive applications are returned as well.
            return GetApplication(name, instance);
        }

        ITestApplication ITestAppContainer.GetTestApp(string name)
        {
            return GetApplication(name);
        }
        #endregion

        public void Dispose()
        {
            // Disposes every added application, not only the active ones; the dictionaries
            // themselves are left filled.
            foreach (KeyValuePair<TestAppIdentifier, ITestApplication> testApplicationPair in m_allApplications)
            {
                ((TestApplication) testApplicationPair.Value).Dispose();
            }
        }

        IDictionary<IDbObjectID, IDbObjectTextFormatter> ISaveAndLoadElement.GetDbObjectIdAndFormatter()
        {
            // The container owns no database objects of its own; its save and report content comes
            // from the active applications it returns as sub-elements.
            return new Dictionary<IDbObjectID, IDbObjectTextFormatter>();
        }

        IList<ISaveAndLoadElement> ISaveAndLoadElement.GetSubElement()
        {
            return GetSubElements<ISaveAndLoadElement>();
        }

        void ISaveAndLoadElement.UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Starts true and is only stored and returned here; nothing else in this class reads it.
        /// </summary>
        private bool m_isImmediateUpdate = true;
        bool ISaveAndLoadElement.IsImmediateUpdate
        {
            get { return m_isImmediateUpdate; }
            set { m_isImmediateUpdate = value; }
        }

        // nothing
        void ISaveAndLoadElement.StoreCommonData(IWhiteboardService storageService)
        {
        }

        void ISaveAndLoadElement.RetrieveCommonData(IWhiteboardService retrievalService)
        {
        }

        IList<IDbObjectID> IReportElement.GetReportDbObjectIds()
        {
            return new List<IDbObjectID>();
        }

        IList<IReportElement> IReportElement.GetReportSubElement()
        {
            // Same list as the save/load sub-elements: the active applications in dictionary
            // order.
            return GetSubElements<IReportElement>();
        }

        private IList<T> GetSubElements<T>()
        {
            List<T> subElementList = new List<T>();
            foreach (KeyValuePair<TestAppIdentifier, ITestApplication> testApplicationPair in m_activeApplications)
            {
                // The double cast through object compiles for any T and throws
                // InvalidCastException at run time if an active application does not implement T.
                subElementList.Add((T)(object)testApplicationPair.Value);
            }
            return subElementList;
        }
    }
}
