/*
 * Groups the five setup sections (acquisition, application, fiber types, preferences and
 * thresholds) and moves them to and from XML rooted at a Setup element. Reading always goes
 * through ReadSetup, either from the built-in resource string via Default or from the Setup.seda
 * file via ReadCurrent, and it replaces every section. Writing starts from an empty template
 * resource, appends each section, and saves to a given path or to Setup.seda. The section
 * properties create empty sections on demand, but several Read and Write helpers use the fields
 * directly, so they depend on ReadSetup having run or on sections set through the properties.
 * Clone and the ISerializableInfo members carry all five sections.
 */
using System;
using System.IO;
using System.Xml;
using Ralsanex.Kernos;
using Ralsanex.Otdr.SignalProcessing;
using System.Runtime.Serialization;
using Ralsanex.Otdr.Seda.AppModel.Properties;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public class Setup : ICloneable, ISerializableInfo
    {
        private SetupAcquisition setupAcquisition;
        private SetupApplication setupApplication;
        private SetupFiberType setupFiberType;
        private SetupPreferences setupPreferences;
        private SetupThresholds setupThresholds;
        public static int selectedTab;

        public Setup()
        {
        }

        /// <summary>
        /// Serialization constructor; its five keys match the ones GetObjectData writes.
        /// </summary>
        protected Setup(ISerializationInfo info, StreamingContext context)
        {
            setupAcquisition = (SetupAcquisition)info.GetValue("setupAcquisition", typeof(SetupAcquisition));
            setupApplication = (SetupApplication)info.GetValue("setupApplication", typeof(SetupApplication));
            setupFiberType = (SetupFiberType)info.GetValue("setupFiberType", typeof(SetupFiberType));
            setupPreferences = (SetupPreferences)info.GetValue("setupPreferences", typeof(SetupPreferences));
            setupThresholds = (SetupThresholds)info.GetValue("setupThresholds", typeof(SetupThresholds));
        }


        public SetupApplication SetupApplication
        {
            get
            {
                if (setupApplication == null)
                {
                    setupApplication = new SetupApplication();
                }
                return setupApplication;
            }
            set { setupApplication = value; }
        }

        public SetupPreferences SetupPreferences
        {
            get
            {
                if (setupPreferences == null)
                {
                    setupPreferences = new SetupPreferences();
                }
                return setupPreferences;
            }
            set { setupPreferences = value; }
        }

        public SetupFiberType SetupFiberType
        {
            get
            {
                if (setupFiberType == null)
                {
                    setupFiberType = new SetupFiberType();
                }
                return setupFiberType;
            }
            set { setupFiberType = value; }
        }

        public SetupThresholds SetupThresholds
        {
            get
            {
                if (setupThresholds == null)
                {
                    setupThresholds = new SetupThresholds();
                }
                return setupThresholds;
            }
            set { setupThresholds = value; }
        }

        public SetupAcquisition SetupAcquisition
        {
            get
            {
                if (setupAcquisition == null)
                {
                    setupAcquisition = new SetupAcquisition();
                }
                return setupAcquisition;
            }
            set { setupAcquisition = value; }
        }
        /// <summary>
        /// Reads each section through its property before cloning, so any missing section is also
        /// created on the source, and the clone holds its own copies instead of sharing them.
        /// </summary>
        public object Clone()
        {
            Setup clonedSetup = (Setup)this.MemberwiseClone();
            clonedSetup.setupAcquisition = (SetupAcquisition)this.SetupAcquisition.Clone();
            clonedSetup.setupApplication = (SetupApplication)this.SetupApplication.Clone();
            clonedSetup.setupFiberType = (SetupFiberType)this.SetupFiberType.Clone();
            clonedSetup.setupPreferences = (SetupPreferences)this.SetupPreferences.Clone();
            clonedSetup.setupThresholds = (SetupThresholds)this.SetupThresholds.Clone();
            return clonedSetup;
        }

        /// <summary>
        /// Adds one threshold per child of Setup/Thresholds to the existing list, which is why
        /// ReadSetup creates an empty SetupThresholds first. A missing Setup or Thresholds node
        /// throws. When several entries are marked default, the last one sets SelectedIndex; when
        /// none is, SelectedIndex keeps its previous value.
        /// </summary>
        public void ReadThreshold(XmlDocument doc)
        {
            XmlNode node = doc.SelectSingleNode("Setup").SelectSingleNode("Thresholds");

            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode item = node.ChildNodes.Item(i);
                SetupThreshold setupThreshold = new SetupThreshold();
                setupThreshold.LoadXml(item);
                if (setupThreshold.IsDefault)
                {
                    setupThresholds.SelectedIndex = i;
                }
                this.setupThresholds.SetupListOfThresholds.Add(setupThreshold);
 
            }
        }

        /// <summary>
        /// Same pattern for Setup/FiberTypes. Each child needs a Default element whose text
        /// Convert.ToBoolean accepts, such as True or false, or the read throws; the last default
        /// entry wins.
        /// </summary>
        public void ReadFiberTypes(XmlDocument doc)
        {
            XmlNode fiberTypesNode = doc.SelectSingleNode("Setup").SelectSingleNode("FiberTypes");
            for (int i = 0; i < fiberTypesNode.ChildNodes.Count; i++)
            {
                XmlNode item = fiberTypesNode.ChildNodes.Item(i);
                SetupFiber setupFiber = new SetupFiber();
                setupFiber.LoadXml(item);
                this.SetupFiberType.SetupFibers.Add(setupFiber);
                if (System.Convert.ToBoolean(item.SelectSingleNode("Default").InnerText))
                {
                    setupFiberType.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Replaces the section with a new one filled from the given node; ReadApplication and
        /// ReadPreferences work the same way.
        /// </summary>
        public void ReadAcquisition(XmlNode acqNode)
        {
            setupAcquisition = new SetupAcquisition();
            setupAcquisition.LoadXml(acqNode);
        }

        public void ReadApplication(XmlNode appNode)
        {
            setupApplication = new SetupApplication();
            SetupApplication.LoadXml(appNode);
        }

        public void ReadPreferences(XmlNode prefNode)
        {
            setupPreferences = new SetupPreferences();
            setupPreferences.LoadXml(prefNode);
        }

        /// <summary>
        /// Parses with external resolution turned off, then rebuilds every section. Thresholds and
        /// fiber types are reset here because their readers append, while the other three readers
        /// create their own objects. Any parse or lookup error propagates, and sections replaced
        /// before the error stay replaced.
        /// </summary>
        public void ReadSetup(string xml)
        {
            setupThresholds = new SetupThresholds();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            ReadThreshold(doc);
            setupFiberType = new SetupFiberType();
            ReadFiberTypes(doc);
            XmlNode node = doc.SelectSingleNode("Setup").SelectSingleNode("Acquisition");
            ReadAcquisition(node);
            node = doc.SelectSingleNode("Setup").SelectSingleNode("Application");
            ReadApplication(node);
            node = doc.SelectSingleNode("Setup").SelectSingleNode("Preferences");
            ReadPreferences(node);
        }

        /// <summary>
        /// Same steps as the string overload, but it loads from the stream and closes it at the
        /// end; when reading throws, that close is skipped and ReadCurrent's using block closes the
        /// stream.
        /// </summary>
        public void ReadSetup(FileStream xml)
        {
            setupThresholds = new SetupThresholds();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xml);
            ReadThreshold(doc);
            setupFiberType = new SetupFiberType();
            ReadFiberTypes(doc);
            XmlNode node = doc.SelectSingleNode("Setup").SelectSingleNode("Acquisition");
            ReadAcquisition(node);
            node = doc.SelectSingleNode("Setup").SelectSingleNode("Application");
            ReadApplication(node);
            node = doc.SelectSingleNode("Setup").SelectSingleNode("Preferences");
            ReadPreferences(node);
            xml.Close();
        }

        /// <summary>
        /// Loads the built-in setup resource; because ReadSetup replaces every section, this also
        /// discards whatever a failed ReadCurrent left behind.
        /// </summary>
        public void Default()
        {
            ReadSetup(Resources.Setup);
        }

        /// <summary>
        /// The template must contain a Setup root, which each Write helper looks up and appends to.
        /// Sections are written in the order fiber types, thresholds, acquisition, application,
        /// preferences; the readers find sections by name, so that order is not needed to read the
        /// file back. The writer gets no encoding and so writes UTF-8, and the using block closes
        /// the file even on error.
        /// </summary>
        public void Export(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Resources.SetupEmpty);
            WriteFiberTypes(ref doc);
            WriteThresholds(ref doc);
            WriteAcquisition(ref doc);
            WriteApplication(ref doc);
            WritePreferences(ref doc);
            using (XmlTextWriter writer = new XmlTextWriter(path, null))
            {
                writer.Formatting = Formatting.Indented;
                doc.Save(writer);
            }
        }

        /// <summary>
        /// Same output as Export, written to Setup.seda in the application data path, which is the
        /// file ReadCurrent and AppModel.Setup read.
        /// </summary>
        public void WriteCurrent()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Resources.SetupEmpty);
            WriteFiberTypes(ref doc);
            WriteThresholds(ref doc);
            WriteAcquisition(ref doc);
            WriteApplication(ref doc);
            WritePreferences(ref doc);
            using (XmlTextWriter writer = new XmlTextWriter(AppModel.GetApplicationDataPath() + "Setup.seda", null))
            {
                writer.Formatting = Formatting.Indented;
                doc.Save(writer);
            }
        }

        /// <summary>
        /// FileMode.Open throws when the file is missing, which AppModel.Setup avoids by checking
        /// File.Exists first.
        /// </summary>
        public void ReadCurrent()
        {
            using (FileStream path = new FileStream(AppModel.GetApplicationDataPath() + "Setup.seda", FileMode.Open))
            {
                ReadSetup(path);
            }
        }

        /// <summary>
        /// Wraps each fiber type in its own Type element under a new FiberTypes element. It reads
        /// the setupFiberType field, so the section must already exist.
        /// </summary>
        public void WriteFiberTypes(ref XmlDocument doc)
        {
            XmlNode node = doc.SelectSingleNode("Setup");
            XmlNode child = doc.CreateElement("FiberTypes");
            node.AppendChild(child);

            XmlNode elementNode;

            foreach (SetupFiber setupFiber in setupFiberType.SetupFibers)
            {
                elementNode = doc.CreateElement("Type");
                child.AppendChild(elementNode);
                setupFiber.SaveXml(doc, elementNode);
            }
        }

        /// <summary>
        /// Unlike fiber types, each threshold is handed the Thresholds container itself and adds
        /// its own content inside SaveXml.
        /// </summary>
        public void WriteThresholds(ref XmlDocument doc)
        {
            XmlNode node = doc.SelectSingleNode("Setup");
            XmlNode child = doc.CreateElement("Thresholds");
            node.AppendChild(child);
            foreach (SetupThreshold item in this.SetupThresholds.SetupListOfThresholds)
            {
                item.SaveXml(doc, child);
            }
        }

        /// <summary>
        /// The acquisition section writes directly under the Setup root rather than into a child
        /// element created here, as the other helpers do.
        /// </summary>
        public void WriteAcquisition(ref XmlDocument doc)
        {
            XmlNode node = doc.SelectSingleNode("Setup");
            setupAcquisition.SaveXml(doc, node);
        }

        public void WriteApplication(ref XmlDocument doc)
        {
            XmlNode node = doc.SelectSingleNode("Setup");
            XmlNode child = doc.CreateElement("Application");
            node.AppendChild(child);
            setupApplication.SaveXml(doc, child);
        }

        public void WritePreferences(ref XmlDocument doc)
        {
            XmlNode node = doc.SelectSingleNode("Setup");
            XmlNode child = doc.CreateElement("Preferences");
            node.AppendChild(child);
            setupPreferences.SaveXml(doc, child);
        }

        string MakeXmlStruct()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns true when the fiber's CD fit type matches the fit of any fiber type in the
        /// global AppModel.Setup, not in this instance, and false for an empty fiber-type list. The
        /// fiber must have a CD acquisition. The loop does not stop at the first match, and the new
        /// SetupFiber only serves to call CompareFits.
        /// </summary>
        public bool FitsValidation(Fiber fiber)
        {
            SetupFiber setupFiber = new SetupFiber();
            bool validation = false;

            for (int i = 0; i < AppModel.Setup.SetupFiberType.SetupFibers.Count; i++)
            {
                if (setupFiber.CompareFits(fiber.AcquisitionCd.Fit.Type.ToString(), AppModel.Setup.SetupFiberType.SetupFibers[i].Fit.ToString()))
                {
                    validation = true;
                }
            }

            return validation;
        }


        #region ISerializableInfo Members

        /// <summary>
        /// Writes through the properties, so a missing section is stored as a new empty one rather
        /// than as null.
        /// </summary>
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("setupAcquisition", this.SetupAcquisition);
            info.AddValue("setupApplication", this.SetupApplication);
            info.AddValue("setupFiberType", this.SetupFiberType);
            info.AddValue("setupPreferences", this.SetupPreferences);
            info.AddValue("setupThresholds", this.SetupThresholds);

        }

        #endregion
    }
}
