/*
 * One named auto-naming profile: a list of lists of AutoNamingCustomIDConfiguration field entries,
 * plus flags for increments, separator, file extension and id. The first inner list is exposed as
 * AutoNamingCustomIDConfigurations and is the only one serialized. Further inner lists and
 * IndependantValueFields live only in memory but are copied by Clone. The outer list and
 * IndependantValueFields getters create their backing lists on demand, so they never return null.
 * SetDefaultConfiguration pushes saved defaults onto entries matched by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;
using Ralsanex.Catalog.Optical.Extensions;

namespace Ralsanex.Catalog.Optical.Model.AutoNaming
{
    [Serializable]
    public class AutoNamingCustomIDConfigurationList : ISerializableInfo, ICloneable
    {
        #region Fields
        /// <summary>
        /// Backing store for the outer list, where index 0 holds the primary field list. Null until
        /// first accessed.
        /// </summary>
        private List<List<AutoNamingCustomIDConfiguration>> autoNamingCustomIDConfigurationsLists;
        /// <summary>
        /// Backing store for IndependantValueFields, null until first read. It is neither
        /// serialized nor shared by Clone.
        /// </summary>
        private List<int> independantValueFields;
        #endregion

        #region Constructor
        /// <summary>
        /// Assigning through the AutoNamingCustomIDConfigurations setter appends one empty inner
        /// list as slot 0. The serialization constructor does not chain here, so these initial
        /// values are not applied there.
        /// </summary>
        public AutoNamingCustomIDConfigurationList()
        {
            AutoNamingCustomIDConfigurations = new List<AutoNamingCustomIDConfiguration>();
            Separator = AutonamingSeparator.UnderScore;
        }
        #endregion

        #region Properties
        public List<List<AutoNamingCustomIDConfiguration>> AutoNamingCustomIDConfigurationsLists
        {
            get
            {
                if (this.autoNamingCustomIDConfigurationsLists == null)
                {
                    this.autoNamingCustomIDConfigurationsLists = new List<List<AutoNamingCustomIDConfiguration>>();
                }
                return this.autoNamingCustomIDConfigurationsLists;
            }

            private set
            {
                this.autoNamingCustomIDConfigurationsLists = value;
            }
        }

        public List<AutoNamingCustomIDConfiguration> AutoNamingCustomIDConfigurations
        {
            get
            {
                // Even a read on an empty outer list adds an empty inner list first, so calling
                // this getter can raise the outer count from 0 to 1.
                if (this.AutoNamingCustomIDConfigurationsLists.Count == 0)
                {
                    this.AutoNamingCustomIDConfigurationsLists.Add(new List<AutoNamingCustomIDConfiguration>());
                }
                return this.AutoNamingCustomIDConfigurationsLists[0];
            }

            private set
            {
                // Replaces slot 0, or appends when there is no slot yet. Any further inner lists
                // stay in place.
                if (this.AutoNamingCustomIDConfigurationsLists.Count == 0)
                {
                    this.AutoNamingCustomIDConfigurationsLists.Add(value);
                }
                else
                {
                    this.AutoNamingCustomIDConfigurationsLists[0] = value;    
                }
            }
        }

        public List<int> IndependantValueFields
        {
            get
            {
                if (this.independantValueFields == null)
                    this.independantValueFields = new List<int>();
                return this.independantValueFields;
            }
            set
            {
                this.independantValueFields = value;
            }
        }
        #endregion

        #region Non modifying properties
        /// <summary>
        /// The name that will be present in the application
        /// </summary>
        public string DisplayedName { get; set; }

        /// <summary>
        /// True if the list support automatic increment
        /// </summary>
        public bool SupportIncrement { get; set; }

        /// <summary>
        /// <see langword="true"/> if this catalog supports incremental field.
        /// </summary>
        public bool SupportSingleAutoIncrement { get; set; }

        /// <summary>
        /// This and the next flags have no use within this class. ReadOnlyIncrement, HideNoneNames
        /// and AddFirstWavelengthInFileName are not written by GetObjectData, so they come back
        /// false after a save and reload.
        /// </summary>
        public bool OneAutoIncrementRequired { get; set; }

        public bool IncrementRangeInFileName { get; set; }

        public bool ReadOnlyIncrement { get; set; }

        public bool HideNoneNames { get; set; }

        /// <summary>
        /// Separator used used for filename generation
        /// </summary>
        public AutonamingSeparator Separator { get; set; }

        /// <summary>
        /// File extension that will be applied to generated filename
        /// </summary>
        public string FileExtension { get; set; }

        /// <summary>
        /// Config id
        /// </summary>
        public int Id { get; set; }

        public bool SupportIncrementFormatting { get; set; }

        public bool AddFirstWavelengthInFileName { get; set; }
        #endregion

        #region Serialisation
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected AutoNamingCustomIDConfigurationList(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Reads run in order, and the first SerializationException skips all later ones,
            // leaving those properties at their type defaults. The three TryGet reads tolerate a
            // missing key and give false, so data written without those keys still loads.
            try
            {
                // The backing field is still null here, so the setter's getter call creates an
                // empty outer list, and this list is appended as slot 0.
                AutoNamingCustomIDConfigurations = (List<AutoNamingCustomIDConfiguration>)info.GetValue("autoNamingCustomIDConfigurations", typeof(List<AutoNamingCustomIDConfiguration>));
                DisplayedName = info.GetString("displayedName");
                SupportIncrement = info.GetBoolean("supportIncrement");
                SupportSingleAutoIncrement = info.TryGet<bool>("supportSingleAutoIncrement");
                OneAutoIncrementRequired = info.TryGet<bool>("oneAutoIncrementRequired");
                IncrementRangeInFileName = info.TryGet<bool>("incrementRangeInFileName");
                // The separator is stored as an int and cast back without a range check, so any
                // stored int becomes an enum value.
                Separator = (AutonamingSeparator)info.GetInt32("separator");
                FileExtension = info.GetString("fileExtension");
                Id = info.GetInt32("id");
                // The key is spelled "supportIncrementFormating" on both the read and write sides.
                // Changing only one side would break round trips.
                SupportIncrementFormatting = info.GetBoolean("supportIncrementFormating");
            }
            catch (SerializationException) { }
        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Only the first inner list is written; other inner lists are not persisted.
            info.AddValue("autoNamingCustomIDConfigurations", AutoNamingCustomIDConfigurations);
            info.AddValue("displayedName", DisplayedName);
            info.AddValue("supportIncrement", SupportIncrement);
            info.AddValue("supportSingleAutoIncrement", SupportSingleAutoIncrement);
            info.AddValue("oneAutoIncrementRequired", OneAutoIncrementRequired);
            info.AddValue("incrementRangeInFileName", IncrementRangeInFileName);
            info.AddValue("separator", (int)Separator);
            info.AddValue("fileExtension", FileExtension);
            info.AddValue("id", Id);
            info.AddValue("supportIncrementFormating", SupportIncrementFormatting);
        }
        #endregion

        #region ICloneable Members
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual object Clone()
        {
            // MemberwiseClone shares both backing lists. The outer list is then rebuilt on the
            // clone and IndependantValueFields gets a fresh copy, so clone and source share no
            // lists.
            var clone = (AutoNamingCustomIDConfigurationList) MemberwiseClone();
            clone.CloneReferenceMembers();
            clone.IndependantValueFields = new List<int>(this.IndependantValueFields);
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
            //LARGE CLONING
            List<List<AutoNamingCustomIDConfiguration>> listOfList = this.AutoNamingCustomIDConfigurationsLists;
            // Runs on the clone: it reads the still-shared outer list, then replaces it. The count
            // and order of inner lists are kept, and each entry is cloned with
            // AutoNamingCustomIDConfiguration.Clone.
            this.AutoNamingCustomIDConfigurationsLists = new List<List<AutoNamingCustomIDConfiguration>>();
            foreach (List<AutoNamingCustomIDConfiguration> oneList in listOfList)
            {
                List<AutoNamingCustomIDConfiguration> cloneList = new List<AutoNamingCustomIDConfiguration>();
                foreach (var config in oneList)
                {
                    cloneList.Add((AutoNamingCustomIDConfiguration)config.Clone());
                }
                this.AutoNamingCustomIDConfigurationsLists.Add(cloneList);
            }
        }
        #endregion

        #region Object overrides
        /// <summary>
        /// The text form is DisplayedName alone, which may be null.
        /// </summary>
        public override string ToString()
        {
            return DisplayedName;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Each matched entry takes only the default CustomIDConfiguration and the default
        /// include-in-filename flag from its saved counterpart.
        /// </summary>
        public void SetDefaultFieldsConfiguration(IList<AutoNamingCustomIDConfiguration> savedConfigList)
        {
            this.SetDefaultConfiguration(savedConfigList, true);
        }

        /// <summary>
        /// Each matched entry takes the saved counterpart's full set of defaults: read-only flags,
        /// lengths, combo data, tag and increment format.
        /// </summary>
        public void SetDefaultConfiguration(IList<AutoNamingCustomIDConfiguration> savedConfigList)
        {
            this.SetDefaultConfiguration(savedConfigList, false);
        }

        /// <summary>
        /// Walks every entry of every inner list and matches it to the first saved entry with the
        /// same ID. Entries with no match are left unchanged. If savedConfigList repeats an ID,
        /// only its first occurrence is used: with saved IDs 3, 5 and a second 3, an entry with ID
        /// 3 takes its defaults from the first 3.
        /// </summary>
        private void SetDefaultConfiguration(IList<AutoNamingCustomIDConfiguration> savedConfigList, bool onDefaultFieldsOnly)
        {
            //Refresh default CustomIDConfig
            foreach (var configList in this.AutoNamingCustomIDConfigurationsLists)
            {
                foreach (AutoNamingCustomIDConfiguration config in configList)
                {
                    AutoNamingCustomIDConfiguration savedConfig = savedConfigList.FirstOrDefault(x => x.ID == config.ID);
                    if (savedConfig != null)
                    {
                        if (onDefaultFieldsOnly)
                        {
                            config.SetDefaultFieldsConfiguration(savedConfig);
                        }
                        else
                        {
                            config.SetDefaultConfiguration(savedConfig);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
