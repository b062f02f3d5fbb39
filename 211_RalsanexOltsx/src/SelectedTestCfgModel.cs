/*
 * Remembers which test configuration key is selected, with "$Default" as the factory value. It
 * also carries a dirty flag that is neither binary- nor XML-serialized.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class SelectedTestCfgModel
    {
        private string selectedKey;

        /// <summary>
        /// Not stored, so it reads false after loading; callers set and clear it.
        /// </summary>
        [NonSerialized]
        private bool isDirty;

        #region Constructors

        public SelectedTestCfgModel()
        {
            RevertSettingsToFactory();
        }

        /// <summary>
        /// The default constructor does not run on this path, so a SerializationException while
        /// reading "key" leaves selectedKey null rather than "$Default".
        /// </summary>
        [CLSCompliant(false)]
        protected SelectedTestCfgModel(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            try
            { selectedKey = info.GetString("key"); }
            catch (System.Runtime.Serialization.SerializationException) { }
        }
        #endregion

        public void RevertSettingsToFactory()
        {
            selectedKey = "$Default";
        }

        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("key", selectedKey);
        }


        public string SelectedKey
        {
            get { return selectedKey; }
            set { selectedKey = value; }
        }


        [XmlIgnore]
        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }
    }
}
