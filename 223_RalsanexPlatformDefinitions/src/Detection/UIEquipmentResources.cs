using System;
using System.Linq;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Defines the UI resources associated with a specific equipment model.
    /// </summary>
    public class UIEquipmentResources : ICloneable
    {
        #region Constructors
        public UIEquipmentResources()
        {
        }

        /// <summary>
        /// Copies every field, including FaceplateImageFilename; the Documents array is copied
        /// shallowly.
        /// </summary>
        public UIEquipmentResources(UIEquipmentResources resources)
        {
            this.IconFilename = resources.IconFilename;
            this.ShortModel = resources.ShortModel;
            this.Documents = resources.Documents == null
                    ? null
                    : (Document[])resources.Documents.Clone();
            this.FaceplateImageFilename = resources.FaceplateImageFilename;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="shortModel">The equipment short model used to uniquely identify a UIEquipmentResources.</param>
        /// <param name="iconFilename">The name of the filename containing the equipment's icon.</param>
        /// <param name="documents">The equipment's set of documents.</param>
        public UIEquipmentResources(String shortModel, String iconFilename, Document[] documents)
        {
            this.ShortModel = shortModel;
            this.IconFilename = iconFilename;
            this.Documents = documents;
        }

        public UIEquipmentResources(String shortModel, String iconFilename, Document[] documents, String faceplateImageFilename)
        {
            this.ShortModel = shortModel;
            this.IconFilename = iconFilename;
            this.Documents = documents;
            this.FaceplateImageFilename = faceplateImageFilename;
        }
        #endregion


        /// <summary>
        /// Gets or sets the array of documents associated with the equipment.
        /// </summary>
        public Document[] Documents
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the file containing the equipment's icon.
        /// </summary>
        public String IconFilename
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the filename containing the faceplate image.
        /// </summary>
        public String FaceplateImageFilename
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the equipment's short model name.
        /// </summary>
        public String ShortModel
        {
            get;
            set;
        }

        #region Object Overrides
        /// <summary>
        /// ShortModel and the faceplate file name take part in equality; the faceplate file name is
        /// compared with the string == operator, which compares values.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            if (!String.Equals(this.ShortModel, ((UIEquipmentResources)obj).ShortModel))
            {
                return false;
            }

            if (!String.Equals(this.IconFilename, ((UIEquipmentResources)obj).IconFilename))
            {
                return false;
            }

            // Check for nulls
            if (this.Documents == null ^ ((UIEquipmentResources)obj).Documents == null)
            {
                return false;
            }

            // Documents
            if (this.Documents != null && !this.Documents.SequenceEqual(((UIEquipmentResources)obj).Documents))
            {
                return false;
            }

            if (this.FaceplateImageFilename != ((UIEquipmentResources)obj).FaceplateImageFilename)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The faceplate file name is part of the hash because Equals compares it.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;

            hash ^= this.ShortModel == null ? 0 : this.ShortModel.GetHashCode();
            hash ^= this.IconFilename == null ? 0 : this.IconFilename.GetHashCode();
            if (this.Documents != null)
            {
                foreach (var document in this.Documents)
                {
                    hash ^= document == null ? 0 : document.GetHashCode();
                }
            }

            hash ^= this.FaceplateImageFilename == null ? 0 : this.FaceplateImageFilename.GetHashCode();

            return hash;
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            return new UIEquipmentResources(this);
        }

        #endregion
    }
}
