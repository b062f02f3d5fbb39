/*
 * Holds the collection of test configurations and a dirty flag that is not serialized. A new
 * instance starts with an empty collection; a deserialized instance takes the stored "configs"
 * collection.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class TestConfigModel : ISerializableInfo, ICloneable
    {
        private OltsTestConfigurationCollection configs;

        [NonSerialized]
        private bool isDirty;

        #region Constructors

        public TestConfigModel()
        {
            RevertSettingsToFactory();
        }

        /// <summary>
        /// The default constructor does not run here, so if reading "configs" throws
        /// SerializationException, configs stays null.
        /// </summary>
        [CLSCompliant(false)]
        protected TestConfigModel(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            try
            { configs = info.Get<OltsTestConfigurationCollection>("configs"); }
            catch (SerializationException) { }
        }
        #endregion

        public void RevertSettingsToFactory()
        {
            configs = new OltsTestConfigurationCollection();
        }

        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("configs", this.configs);
        }


        [XmlIgnore]
        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }


        public OltsTestConfigurationCollection TestConfigurations
        {
            get { return configs; }
            // Null is rejected, so configs stays non-null after any assignment through this
            // property.
            set
            {
                if (value == null)
                    throw new ArgumentNullException(typeof(OltsTestConfigurationCollection).Name);
                configs = value;
            }
        }

        /// <summary>
        /// The index advances only when nothing was removed, because RemoveAt shifts the next item
        /// into position i. Example: [A hidden, B hidden, C shown] with hidden set to true removes
        /// A and then B at index 0, and keeps C.
        /// </summary>
        public void RemoveTestConfigurationsByHidden(bool hidden)
        {
            for (int i = 0; i < configs.Count;)
            {
                if (configs[i].Hidden == hidden)
                    configs.RemoveAt(i);
                else
                    i++;
            }
        }

        #region Cloning

        /// <summary>
        /// MemberwiseClone copies isDirty and the configs reference. CloneReferenceMembers then
        /// gives the clone its own copy of the collection.
        /// </summary>
        public object Clone()
        {
            var clone = (TestConfigModel)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Requires configs to be set.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            configs = (OltsTestConfigurationCollection)configs.Clone();
        }
        #endregion
    }
}
