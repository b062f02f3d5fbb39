/*
 * Gathers the whole configuration (test, storage, thresholds, PM thresholds, events, general,
 * report, link definition, three page view modes and a list of per-module configurations) and
 * saves, loads and deep-copies it with the same keyed pattern as its members. A module is made
 * current by calling InitModuleConfiguration with its serial number. That call finds or creates
 * the module's entry in the list and then raises CurrentModuleConfigurationInitialized. The
 * current module is only a reference into the list and GetObjectData does not write it, so after
 * loading it stays null until InitModuleConfiguration is called again.
 */
using System;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    using Ralsanex.Kernos;

    public class Main : ISerializableInfo, ICloneable
    {
        #region Private Fields
        private TestConfiguration testConfiguration = new TestConfiguration();
        private Storage storage = new Storage();
        private Threshold threshold = new Threshold();
        private Kernos.Threshold.BasicPMThresholdGroup pmThreshold = new Kernos.Threshold.BasicPMThresholdGroup();
        private Event eventConfig = new Event();
        private General generalConfig = new General();
        private Report reportConfig = new Report();
        private ModuleConfigurationCollection moduleConfigurationList = new ModuleConfigurationCollection();
        /// <summary>
        /// Points at an item inside moduleConfigurationList; only InitModuleConfiguration sets it,
        /// and it is never serialized.
        /// </summary>
        private ModuleConfiguration currentModuleConfiguration;
        private LinkDefinition linkDefinition = new LinkDefinition();
        /// <summary>
        /// Only this view mode has an explicit default; the other two start at the zero value of
        /// ViewMode.
        /// </summary>
        private ViewMode summaryPageViewMode = ViewMode.FullScreen;
        private ViewMode measurePageViewMode;
        private ViewMode otdrParametersViewMode;
        #endregion

        #region Constructors
        public Main()
        {

        }

        /// <summary>
        /// Field initializers run before this body, so every key not reached after an earlier read
        /// throws SerializationException keeps its initializer default. The read order differs from
        /// the write order: testConfiguration and pmThreshold are read last, so they are the first
        /// to fall back to defaults.
        /// </summary>
        [CLSCompliant(false)]
        protected Main(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

           try
           {
                storage = (Storage)info.GetValue("storage", typeof(Storage));
                threshold = (Threshold)info.GetValue("threshold", typeof(Threshold));
                eventConfig = (Event)info.GetValue("eventConfig", typeof(Event));
                generalConfig = (General)info.GetValue("generalConfig", typeof(General));
                reportConfig = (Report)info.GetValue("reportConfig", typeof(Report));
                moduleConfigurationList = (ModuleConfigurationCollection)info.GetValue("moduleConfigurationList", typeof(ModuleConfigurationCollection));
                linkDefinition = (LinkDefinition)info.GetValue("linkDefinition", typeof(LinkDefinition));
                // View modes are stored as ints and cast back; the cast accepts any stored number,
                // even one that names no ViewMode member.
                summaryPageViewMode = (ViewMode)info.GetInt32("summaryPageViewMode");
                measurePageViewMode = (ViewMode)info.GetInt32("measurePageViewMode");
                otdrParametersViewMode = (ViewMode)info.GetInt32("otdrParametersViewMode");
                testConfiguration = (TestConfiguration)info.GetValue("testConfiguration", typeof(TestConfiguration));
                pmThreshold = (Kernos.Threshold.BasicPMThresholdGroup)info.GetValue("pmThreshold", typeof(Kernos.Threshold.BasicPMThresholdGroup));
            }
            catch (System.Runtime.Serialization.SerializationException) { }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised by InitModuleConfiguration once the current module is set, whether the entry was
        /// found or newly created.
        /// </summary>
        public event EventHandler CurrentModuleConfigurationInitialized;
        #endregion

        #region Public Methods
        /// <summary>
        /// Loads or create a configuration related to a module and make it the current configuration
        /// </summary>
        /// <param name="serialNumber">The module serial number</param>
        public void InitModuleConfiguration(string serialNumber)
        {
            // A null or empty serial number leaves the current module unchanged and raises no
            // event.
            if (string.IsNullOrEmpty(serialNumber) == false)
            {
                // A null list is replaced by a new empty one before searching.
                if (moduleConfigurationList == null)
                    moduleConfigurationList = new ModuleConfigurationCollection();
                
                // The lookup returns the first entry whose SerialNumber compares equal, so
                // duplicates after the first are never made current.
                currentModuleConfiguration = moduleConfigurationList.FindBySerialNumber(serialNumber);

                if (currentModuleConfiguration == null)
                {
                    // After adding, the lookup runs again and returns the new entry, since no
                    // earlier entry matched. For example, with entries A and B, a call with C
                    // appends C and makes it current; a second call with C finds that entry and
                    // adds nothing.
                    moduleConfigurationList.Add(new ModuleConfiguration(serialNumber));
                    currentModuleConfiguration = moduleConfigurationList.FindBySerialNumber(serialNumber);
                }

                OnCurrentModuleConfigurationInitialized();
            }
        }

        /// <summary>
        /// Keys must match those the protected constructor reads; neither the current module nor
        /// the event subscribers are written.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("testConfiguration", testConfiguration);
            info.AddValue("storage", storage);
            info.AddValue("threshold", threshold);
            info.AddValue("eventConfig", eventConfig);
            info.AddValue("generalConfig", generalConfig);
            info.AddValue("reportConfig", reportConfig);
            info.AddValue("moduleConfigurationList", moduleConfigurationList);
            info.AddValue("linkDefinition", linkDefinition);
            info.AddValue("summaryPageViewMode", (int)summaryPageViewMode);
            info.AddValue("measurePageViewMode", (int)measurePageViewMode);
            info.AddValue("otdrParametersViewMode", (int)otdrParametersViewMode);
            info.AddValue("pmThreshold", PMThreshold);
        }

        /// <summary>Create a deep copy of this object.</summary>
        /// <returns>The result of the cloning is a deep copy of this object.</returns>
        public virtual object Clone()
        {
            // CloneReferenceMembers replaces each non-null configuration member with its clone;
            // the three view modes are value copies made by MemberwiseClone.
            Main clone = (Main)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        /// <summary>Clones all reference members of this object when the MemberwiseClone method is invoked to construct a clone of the object.</summary>
        protected virtual void CloneReferenceMembers()
        {
            // Each member is cloned through ICloneable and cast back to its own type; a null
            // member stays null in the clone.
            ICloneable cloneable;
            cloneable = testConfiguration;
            if (cloneable != null) { testConfiguration = (TestConfiguration)cloneable.Clone(); }
            cloneable = storage;
            if (cloneable != null) { storage = (Storage)cloneable.Clone(); }
            cloneable = threshold;
            if (cloneable != null) { threshold = (Threshold)cloneable.Clone(); }
            cloneable = eventConfig;
            if (cloneable != null) { eventConfig = (Event)cloneable.Clone(); }
            cloneable = generalConfig;
            if (cloneable != null) { generalConfig = (General)cloneable.Clone(); }
            cloneable = reportConfig;
            if (cloneable != null) { reportConfig = (Report)cloneable.Clone(); }
            cloneable = moduleConfigurationList;
            if (cloneable != null) { moduleConfigurationList = (ModuleConfigurationCollection)cloneable.Clone(); }
            cloneable = linkDefinition;
            if (cloneable != null) { linkDefinition = (LinkDefinition)cloneable.Clone(); }
            cloneable = pmThreshold;
            if (cloneable != null) { pmThreshold = (Kernos.Threshold.BasicPMThresholdGroup)cloneable.Clone(); }
        }
        #endregion

        #region Properties
        public ViewMode SummaryPageViewMode
        {
            get { return summaryPageViewMode; }
            set { summaryPageViewMode = value; }
        }

        public ViewMode MeasurePageViewMode
        {
            get { return measurePageViewMode; }
            set { measurePageViewMode = value; }
        }

        public ViewMode OTDRParametersViewMode
        {
            get { return otdrParametersViewMode; }
            set { otdrParametersViewMode = value; }
        }

        public TestConfiguration TestConfiguration
        {
            get { return testConfiguration; }
            set{ testConfiguration = value; }
        }

        public Storage Storage
        {
            get { return storage; }
            set { storage = value; }
        }
        
        public Threshold Threshold
        {
            get { return threshold; }
            set { threshold = value; }
        }

        public Kernos.Threshold.BasicPMThresholdGroup PMThreshold
        {
            get { return pmThreshold; }
            set { pmThreshold = value; }
        }
        
        public Event Event
        {
            get { return eventConfig; }
            set { eventConfig = value; }
        }
        
        public General General
        {
            get { return generalConfig; }
            set { generalConfig = value; }
        }
        
        public Report Report
        {
            get { return reportConfig; }
            set { reportConfig = value; }
        }
        
        /// <summary>
        /// Read-only; the list is replaced only by loading, by cloning, or by
        /// InitModuleConfiguration when it is null.
        /// </summary>
        public ModuleConfigurationCollection ModuleConfigurationCollection
        {
            get { return moduleConfigurationList; }
        }

        /// <summary>
        /// Read-only; it changes only through InitModuleConfiguration.
        /// </summary>
        public ModuleConfiguration CurrentModuleConfiguration
        {
            get { return currentModuleConfiguration; }
        }

        public LinkDefinition LinkDefinition
        {
            get { return linkDefinition; }
            set { linkDefinition = value; } 
        }
        #endregion

        #region OnEvents
        private void OnCurrentModuleConfigurationInitialized()
        {
            // Handlers receive this configuration and EventArgs.Empty.
            if (CurrentModuleConfigurationInitialized != null)
                CurrentModuleConfigurationInitialized(this, EventArgs.Empty);
        }
        #endregion
    }
}
