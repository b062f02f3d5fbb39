/*
 * Keeps a dictionary of models registered for portable save and load, keyed by object ID, and
 * drives their callbacks. Save writes one "Client" section and hands each model a text writer
 * built from its formatter and a derived ID. Load hands each model a text reader, then runs the
 * optional completion callbacks in a second pass. The derived ID re-roots the object's context
 * under the parent of the portable context ID.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Manages saving and loading of models.
    /// </summary>
    public sealed class DbSaveAndLoadModelManager : IDbSaveAndLoadModelManager, IClientSaveAndLoadProcessor
    {
        public DbSaveAndLoadModelManager(OrganizationID portableContextID, IPolymorphicFormatter polymorphicFormatter)
        {
            m_portableContextID = portableContextID;
            m_polymorphicFormatter = polymorphicFormatter;
        }

        public void AddModel(IDbSaveAndLoadModelRegistration<IDbTextFormatter> modelRegistration)
        {
            // Dictionary.Add throws ArgumentException when the same ID is registered twice.
            // RemoveModel with an unknown ID leaves the dictionary unchanged.
            m_portableModelRegistration.Add(modelRegistration.ID, modelRegistration.Description);
        }

        public void RemoveModel(IDbObjectID dbObjectID)
        {
            m_portableModelRegistration.Remove(dbObjectID);
        }

        public void Save(AttributeWriter writer)
        {
            writer.AddSectionHeader("Client", 1);

            foreach (KeyValuePair<IDbObjectID, IDbSaveAndLoadModelDescription<IDbTextFormatter>> item in m_portableModelRegistration)
            {
                IDbObjectID saveID = CreateSaveAndLoadID(item.Key);
                // Each writer is disposed as soon as its model's callback returns, before the next
                // model is written.
                using (DbModelTextWriter modelWriter = new DbModelTextWriter(item.Value.Formatter,
                                                                                       saveID,
                                                                                       writer,
                                                                                       m_polymorphicFormatter))
                {
                    item.Value.SaveRequestedCallback.Invoke(modelWriter);
                }
            }

            writer.AddSectionFooter();
        }

        public void Load(AttributeReader reader)
        {
            // want to load all models at first
            foreach (KeyValuePair<IDbObjectID, IDbSaveAndLoadModelDescription<IDbTextFormatter>> item in m_portableModelRegistration)
            {
                IDbObjectID loadID = CreateSaveAndLoadID(item.Key);
                using (DbModelTextReader modelWriter = new DbModelTextReader(item.Value.Formatter,
                                                                                       loadID,
                                                                                       reader,
                                                                                       m_polymorphicFormatter))
                {
                    item.Value.LoadRequestedCallback.Invoke(modelWriter);
                }
            }

            // This second pass runs only after every model has loaded, so a completion callback
            // can rely on the other models' data. Models without a completion callback are skipped
            // by the null-conditional call.
            foreach (KeyValuePair<IDbObjectID, IDbSaveAndLoadModelDescription<IDbTextFormatter>> item in m_portableModelRegistration)
            {
                item.Value.LoadCompletedCallback?.Invoke();
            }
        }

        /// <summary>
        /// With no parent, the ID keeps the full test context and an empty portable part. With a
        /// parent such as "Lab" (length 3), a context "Lab.Port1" loses 3 + 1 = 4 characters,
        /// giving "Lab" and "Port1". The context must therefore start with the parent text plus one
        /// separator character; if it is shorter, Substring throws.
        /// </summary>
        private IDbObjectID CreateSaveAndLoadID(IDbObjectID objectID)
        {
            string portableContextID = string.Empty;
            string inTestContext = objectID.InTestContext;
            if (m_portableContextID.Parent != null)
            {
                portableContextID = m_portableContextID.Parent.ToString();
                inTestContext = inTestContext.Substring(portableContextID.Length + 1);
            }
            return new DbObjectID(portableContextID,
                                  inTestContext,
                                  objectID.ObjectName);
        }

        private readonly Dictionary<IDbObjectID, IDbSaveAndLoadModelDescription<IDbTextFormatter>> m_portableModelRegistration = 
                                new Dictionary<IDbObjectID, IDbSaveAndLoadModelDescription<IDbTextFormatter>>();
        private readonly OrganizationID m_portableContextID;
        private readonly IPolymorphicFormatter m_polymorphicFormatter;
    }
}
