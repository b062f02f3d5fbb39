/*
 * Keeps save and report settings: output paths, the default file format, and the automatic save,
 * report and switching flags. Values are plain fields behind properties. Only the two switching
 * properties raise an event, and they raise it on every assignment. Persistence goes through
 * GetObjectData and a matching serialization constructor keyed by string names, and Clone makes a
 * member-wise copy.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    public class Storage : ISerializableInfo, ICloneable
    {
        /// <summary>
        /// Parameterless Action events, so handlers read the new value back from the property.
        /// </summary>
        public event Action EnableAutomaticSwitchingChanged;
        public event Action EnableAutomaticSwitchingOnlyIfPassChanged;

        private string directoryPath = null;
        private bool alwaysSaveAsOnSave = false;
        private FileFormat defaultFileFormat = (FileFormat)4;
        private string unidirectionalAPath = null;
        private string unidirectionalBPath = null;
        private string reportPath = null;
        private bool automaticReportGeneration = false;

        private bool autoSave = false;

        private bool autoSaveOnlyIfPass = true;
        
        private bool autoSwitch = false;

        private bool autoSwitchOnlyIfPass = true;

        public Storage()
        {
        }

        #region Serialization + Clone
        [CLSCompliant(false)]
        protected Storage(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Deserialisation attributs
            try
            {
                // Fields are read in order, and a missing key ends reading silently, so later
                // fields keep their initializers. Example: a stream lacking "autoSave" restores
                // the paths, format and report flag but leaves autoSave false, autoSaveOnlyIfPass
                // true, autoSwitch false and autoSwitchOnlyIfPass true.
                this.directoryPath = info.GetString("directoryPath");
                this.unidirectionalAPath = info.GetString("unidirectionalAPath");
                this.unidirectionalBPath = info.GetString("unidirectionalBPath");
                this.reportPath = info.GetString("reportPath");
                // The key is spelled "Onsave" with a lowercase s, and GetObjectData writes the
                // same spelling; change both sides together or saved settings stop loading this
                // value.
                this.alwaysSaveAsOnSave = info.GetBoolean("alwaysSaveAsOnsave");
                // The format is stored as an int, so FileFormat members must keep their numbers
                // for saved settings to map back to the same format.
                this.defaultFileFormat = (FileFormat)info.GetInt32("defaultFileFormat");
                this.automaticReportGeneration = info.GetBoolean("automaticReportGeneration");
                this.autoSave = info.GetBoolean("autoSave");
                this.autoSaveOnlyIfPass = info.GetBoolean("autoSaveOnlyIfPass");
                this.autoSwitch = info.GetBoolean("autoSwitch");
                this.autoSwitchOnlyIfPass = info.GetBoolean("autoSwitchOnlyIfPass");
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            
            // Key names here must match the ones read by the serialization constructor.
            info.AddValue("directoryPath", this.directoryPath);
            info.AddValue("unidirectionalAPath", this.unidirectionalAPath);
            info.AddValue("unidirectionalBPath", this.unidirectionalBPath);
            info.AddValue("reportPath", this.reportPath);
            info.AddValue("alwaysSaveAsOnsave", this.alwaysSaveAsOnSave);
            info.AddValue("defaultFileFormat", (int)this.defaultFileFormat);
            info.AddValue("automaticReportGeneration", this.automaticReportGeneration);
            info.AddValue("autoSave", this.autoSave);
            info.AddValue("autoSaveOnlyIfPass", this.autoSaveOnlyIfPass);
            info.AddValue("autoSwitch", this.autoSwitch);
            info.AddValue("autoSwitchOnlyIfPass", this.autoSwitchOnlyIfPass);
        }

        [SuppressMessage("Microsoft.Usage", "CA2214")]
        public virtual object Clone()
        {
            // A shallow copy is enough for the strings, which are immutable. The delegates of both
            // events are copied too, so the clone's switching setters notify the original's
            // subscribers.
            Storage result = (Storage)this.MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion

        public FileFormat DefaultFileFormat
        {
            get { return this.defaultFileFormat; }
            set { this.defaultFileFormat = value; }
        }

        public string DirectoryPath
        {
            get { return directoryPath; }
            set { directoryPath = value; }
        }

        public bool AlwaysSaveAsOnSave
        {
            get { return alwaysSaveAsOnSave; }
            set { alwaysSaveAsOnSave = value; }
        }

        public bool AutomaticReportGeneration
        {
            get { return this.automaticReportGeneration; }
            set { this.automaticReportGeneration = value; }
        }

        public bool AutoSave
        {
            get { return this.autoSave; }
            set { this.autoSave = value; }
        }

        public bool AutoSaveOnlyIfPass
        {
            get { return this.autoSaveOnlyIfPass; }
            set { this.autoSaveOnlyIfPass = value; }
        }

        public bool AutoSwitch
        {
            get { return this.autoSwitch; }
            set
            {
                // Raises the event even when the new value equals the old one.
                this.autoSwitch = value;

                if (this.EnableAutomaticSwitchingChanged != null)
                {
                    this.EnableAutomaticSwitchingChanged();
                }
            }
        }

        public bool AutoSwitchOnlyIfPass
        {
            get { return this.autoSwitchOnlyIfPass; }
            set
            {
                // Notifies on every assignment as well, changed or not.
                this.autoSwitchOnlyIfPass = value;

                if (this.EnableAutomaticSwitchingOnlyIfPassChanged != null)
                {
                    this.EnableAutomaticSwitchingOnlyIfPassChanged();
                }
            }
        }
        
        public string UnidirectionalAPath
        {
            get { return this.unidirectionalAPath; }
            set { this.unidirectionalAPath = value; }
        }

        public string UnidirectionalBPath
        {
            get { return this.unidirectionalBPath; }
            set { this.unidirectionalBPath = value; }
        }

        public string ReportPath
        {
            get { return this.reportPath; }
            set { this.reportPath = value; }
        }
    }
}
