/*
 * Saves and reloads the persistent data of registered models, one XML file per model, in a
 * Persistence folder under the application data path. Registering a model loads its existing file;
 * if there is no file, or once all settings have been restored, the model's current data is
 * written out instead. A file that is unreadable XML or holds bad formats is also rewritten.
 * Saving writes a header, the model content and a footer through a text writer that uses the
 * model's formatter. The two restore methods reset models to defaults in two passes, so all resets
 * finish before any completion callback runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Classes that implement IPersistableModel can use this interface to
    /// save/restore their data that must persist between sessions.  Under
    /// the supplied file path, a directory is created named "Persistence".
    /// A single persistence file is created for each registered
    /// IPersistableModel.
    /// </summary>
    sealed class DbPersistableModelManager : IDbPersistableModelManager, IClientRestoreDefaultProcessor, IDbObjectProcessor
    {
        private const string PersistenceDirectory = "Persistence";

        /// <summary>
        /// Keyed by model ID; it gives Save its formatter and gives the restore methods their
        /// callbacks.
        /// </summary>
        private readonly Dictionary<IDbObjectID, IDbPersistableModelDescription<IDbTextFormatter>> m_persistableModelRegistration
              = new Dictionary<IDbObjectID, IDbPersistableModelDescription<IDbTextFormatter>>();
        private readonly IPolymorphicFormatter m_polymorphicFormatter;
        private readonly string m_filePathDirectory;
        /// <summary>
        /// Set by RestoreAllSettings and never cleared here, so from then on AddModel overwrites
        /// existing files instead of loading them.
        /// </summary>
        private bool m_allSettingsRestored;

        public DbPersistableModelManager(IClientApplicationInfo applicationInfo, IPolymorphicFormatter polymorphicFormatter)
        {
            m_polymorphicFormatter = polymorphicFormatter;

            m_filePathDirectory = Path.Combine(applicationInfo.ApplicationDataPath, PersistenceDirectory);
            // The folder is created here when it does not yet exist, so the later File.Create and
            // File.OpenRead calls have a directory to work in.
            if (!Directory.Exists(m_filePathDirectory))
            {
                Directory.CreateDirectory(m_filePathDirectory);
            }
        }

        public void AddModel(IDbPersistableModelRegistration<IDbTextFormatter> modelRegistration)
        {
            // Dictionary.Add throws ArgumentException for an ID that is already registered, before
            // any file is touched.
            m_persistableModelRegistration.Add(modelRegistration.ID, modelRegistration.Description);

            // The file name is the ID's full system name plus ".xml", the same rule the public
            // Save uses.
            string modelFilePath = Path.Combine(m_filePathDirectory, modelRegistration.ID.FullSystemName + ".xml");
            if (!m_allSettingsRestored && File.Exists(modelFilePath))
            {
                Load(modelFilePath, modelRegistration.ID, modelRegistration.Description);
            }
            else
            {
                Save(modelFilePath, modelRegistration.ID, modelRegistration.Description);
            }
        }

        /// <summary>
        /// Only drops the registration; the model's file stays on disk.
        /// </summary>
        public void RemoveModel(IDbObjectID dbObjectID)
        {
            m_persistableModelRegistration.Remove(dbObjectID);
        }

        public void Save(IDbObjectID id, IDbObject dbObject)
        {
            // File.Create truncates any earlier file, and the registry lookup below throws
            // KeyNotFoundException if the ID was never added.
            string modelFilePath = Path.Combine(m_filePathDirectory, id.FullSystemName + ".xml");
            using (FileStream fileStream = File.Create(modelFilePath))
            {
                using (AttributeWriter attributeWriter = new AttributeWriter(fileStream))
                {
                    using (DbModelTextWriter saveableModel = new DbModelTextWriter(m_persistableModelRegistration[id].Formatter, id, attributeWriter, m_polymorphicFormatter))
                    {
                        attributeWriter.AddFileHeader();
                        saveableModel.Save(dbObject);
                        attributeWriter.AddFileFooter();
                    }
                }
            }
        }

        private void Load(string filePath, IDbObjectID dbObjectId, IDbPersistableModelDescription<IDbTextFormatter> description)
        {
            try
            {
                using (FileStream fileStream = File.OpenRead(filePath))
                {
                    AttributeReader attributeReader = new AttributeReader(fileStream);
                    using (DbModelTextReader loadableModel = new DbModelTextReader(description.Formatter, dbObjectId, attributeReader, m_polymorphicFormatter))
                    {
                        // The model reads its own values from the reader through its load
                        // callback.
                        description.LoadRequestedCallback.Invoke(loadableModel);
                    }
                }
            }
            catch (XmlException)
            {
                // A file that is not valid XML is replaced with the model's current data rather
                // than failing registration; other exception types still propagate.
                Save(filePath, dbObjectId, description);
            }
            catch (FormatException)
            {
                // Values the formatter cannot parse are handled the same way.
                Save(filePath, dbObjectId, description);
            }
        }

        private void Save(string filePath, IDbObjectID dbObjectId, IDbPersistableModelDescription<IDbTextFormatter> description)
        {
            using (FileStream fileStream = File.Create(filePath))
            {
                using (AttributeWriter attributeWriter = new AttributeWriter(fileStream))
                {
                    using (DbModelTextWriter saveableModel = new DbModelTextWriter(description.Formatter, dbObjectId, attributeWriter, m_polymorphicFormatter))
                    {
                        attributeWriter.AddFileHeader();
                        // The model writes its own values through its save callback, unlike the
                        // public Save, which writes a given object.
                        description.SaveRequestedCallback.Invoke(saveableModel);
                        attributeWriter.AddFileFooter();
                    }
                }
            }
        }

        public void RestoreAllSettings()
        {
            m_allSettingsRestored = true;
            foreach (KeyValuePair<IDbObjectID, IDbPersistableModelDescription<IDbTextFormatter>> pair in m_persistableModelRegistration)
            {
                pair.Value.RestoreDefaultCallback();
            }
            foreach (KeyValuePair<IDbObjectID, IDbPersistableModelDescription<IDbTextFormatter>> pair in m_persistableModelRegistration)
            {
                pair.Value.RestoreDefaultCompletedCallback();
            }
        }

        public void RestoreClientUnitSettings(OrganizationID organizationID)
        {
            // Only models whose ID's InTestContext starts with the organization ID's string form
            // are reset; this is a prefix match on that string.
            foreach (KeyValuePair<IDbObjectID, IDbPersistableModelDescription<IDbTextFormatter>> pair in m_persistableModelRegistration.Where(dbPersistableModelDescription => dbPersistableModelDescription.Key.InTestContext.StartsWith(organizationID.ToString())))
            {
                pair.Value.RestoreDefaultCallback();
            }
            foreach (KeyValuePair<IDbObjectID, IDbPersistableModelDescription<IDbTextFormatter>> pair in m_persistableModelRegistration.Where(dbPersistableModelDescription => dbPersistableModelDescription.Key.InTestContext.StartsWith(organizationID.ToString())))
            {
                pair.Value.RestoreDefaultCompletedCallback();
            }
        }
    }
}
