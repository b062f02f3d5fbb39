/*
 * Saves the portal's database objects to a byte array and loads them back, and passes shared data
 * between the portal's elements and a whiteboard service. Every operation walks the same tree of
 * save-and-load elements depth first, visiting an element before its sub elements. Save writes
 * each element's objects, without states, into one "Instrument" section. Load reads them into a
 * candidate copy of the test and applies that candidate to the portal. Only after that does it run
 * the updates that elements asked to defer, which RecursiveLoad collects in a batch that
 * ApplyBatchUpdate drains.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    internal class SaveAndLoadController
    {
        private readonly IWorkContext m_workContext;
        private readonly CtrlTestPortalApplied m_portal;
        /// <summary>
        /// Deferred updates gathered during a load, keyed by element, and emptied once they have
        /// been applied.
        /// </summary>
        private readonly Dictionary<ISaveAndLoadElement, Dictionary<IDbObjectID, IDbObject>> m_updateBatch;
        
        public SaveAndLoadController(ICtrlTestPortal portal, IWorkContext workContext)
        {
            m_workContext = workContext;
            m_portal = (CtrlTestPortalApplied)portal;
            m_updateBatch = new Dictionary<ISaveAndLoadElement, Dictionary<IDbObjectID, IDbObject>>();
        }

        internal byte[] Save()
        {
            using (var fileStream = new MemoryStream())
            {
                using (var writer = new AttributeWriter(fileStream))
                {
                    writer.AddSectionHeader("Instrument", 1u);

                    RecursiveSave(m_portal, writer);
                    
                    writer.AddSectionFooter();
                }

                // ToArray is taken after the writer has been disposed, and MemoryStream.ToArray
                // still works on a closed stream, so the result holds everything written.
                return fileStream.ToArray();
            }
        }

        private void RecursiveSave(ISaveAndLoadElement element, AttributeWriter writer)
        {
            foreach (var pair in element.GetDbObjectIdAndFormatter())
            {
                var objectProvider = m_workContext.Services.GetService<IObjectProvider>();
                var formatter = m_workContext.Services.GetService<IPolymorphicFormatter>();
                var dbObjectValue = objectProvider.GetObject(pair.Key);

                // Each object is framed by its test-relative name and its formatter's version, and
                // Load finds it again by its ID through FindDbObjectSerializer.
                writer.AddSerializerHeader(pair.Key.TestRelativeName, pair.Value.Version);
                pair.Value.Serialize(dbObjectValue, writer, DbSerializationConfiguration.WithoutStates, formatter);
                writer.AddSerializerFooter();
            }

            foreach (var subElement in element.GetSubElement())
            {
                RecursiveSave(subElement, writer);
            }
        }
           
        internal void Load(byte[] bytes)
        {
            using (var fileStream = new MemoryStream(bytes))
            {
                var attributeReader = new AttributeReader(fileStream);

                // Loading fills a candidate test rather than the live portal, and the candidate
                // must be a CtrlTestPortalCandidate or the cast throws.
                var candidateTest = (CtrlTestPortalCandidate) ((ICtrlTestPortal)m_portal).GetCandidateTest();

                RecursiveLoad(candidateTest, attributeReader);

                ((ICtrlTestPortal)m_portal).ApplyCandidateTest(candidateTest);

                // Deferred updates run only after ApplyCandidateTest, so elements that are not
                // immediate get their values once the candidate is the active test.
                var objectProvider = m_workContext.Services.GetService<IObjectProvider>();
                // Deferred updates run with the loading-from-file state set. The state is reset
                // even if an update throws.
                objectProvider.SetLoadingFromFileState(true);
                try
                {
                    ApplyBatchUpdate();
                }
                finally
                {
                    objectProvider.SetLoadingFromFileState(false);
                }
            }
        }

        private void RecursiveLoad(ISaveAndLoadElement element, AttributeReader reader)
        {
            var polymorphicFormatter = m_workContext.Services.GetService<IPolymorphicFormatter>();
            var valueList = new Dictionary<IDbObjectID, IDbObject>();

            foreach (var pair in element.GetDbObjectIdAndFormatter())
            {
                // A fresh object is created for every ID the element reports. Only objects whose
                // serializer is found in the data are deserialized and kept, and IDs absent from
                // the data are left out of the values passed on.
                var dbObject = (IDbObject) pair.Value.CreateDbObject();

                AttributeReader.SerializerInfo info;
                if (reader.FindDbObjectSerializer(pair.Key, out info))
                {
                    pair.Value.Deserialize(dbObject, reader, info, DbSerializationConfiguration.WithoutStates, polymorphicFormatter);
                    valueList.Add(pair.Key, dbObject);
                }
            }

            // An element with no matching objects in the data gets no update of either kind, but
            // its sub elements are still visited.
            if (valueList.Count != 0)
            {
                if (element.IsImmediateUpdate)
                {
                    element.UpdateValue(valueList);
                }
                else
                {
                    // An element can be deferred at most once per load, because Dictionary.Add
                    // throws ArgumentException for an element already in the batch.
                    AddToBatchUpdate(element, valueList);
                }
            }

            foreach (var subElement in element.GetSubElement())
            {
                RecursiveLoad(subElement, reader);
            }
        }

        private void AddToBatchUpdate(ISaveAndLoadElement element, Dictionary<IDbObjectID, IDbObject> valueList)
        {
            m_updateBatch.Add(element, valueList);
        }

        private void ApplyBatchUpdate()
        {
            foreach (var pair in m_updateBatch)
            {
                pair.Key.UpdateValue(pair.Value);
            }

            m_updateBatch.Clear();
        }

        public void StoreCommonData()
        {
            RecursiveStoreCommonData(m_portal, m_workContext.Services.GetService<IWhiteboardService>());
        }

        /// <summary>
        /// An element stores its data before its sub elements do, all through the one whiteboard
        /// service resolved in StoreCommonData.
        /// </summary>
        private static void RecursiveStoreCommonData(ISaveAndLoadElement element, IWhiteboardService storageService)
        {
            element.StoreCommonData(storageService);

            foreach (var subElement in element.GetSubElement())
            {
                RecursiveStoreCommonData(subElement, storageService);
            }
        }

        public void RetrieveCommonData()
        {
            RecursiveRetrieveCommonData(m_portal, m_workContext.Services.GetService<IWhiteboardService>());
        }

        /// <summary>
        /// Visits elements in the same order as RecursiveStoreCommonData, with the service resolved
        /// once in RetrieveCommonData.
        /// </summary>
        private static void RecursiveRetrieveCommonData(ISaveAndLoadElement element, IWhiteboardService retrievalService)
        {
            element.RetrieveCommonData(retrievalService);

            foreach (var subElement in element.GetSubElement())
            {
                RecursiveRetrieveCommonData(subElement, retrievalService);
            }
        }
    }
}
