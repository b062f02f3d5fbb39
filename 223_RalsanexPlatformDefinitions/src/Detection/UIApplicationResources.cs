using System;
using System.Linq;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Defines the UI resources associated with a application.
    /// </summary>
    public class UIApplicationResources : ICloneable
    {
        #region Constructors
        public UIApplicationResources()
        {
        }

        /// <summary>
        /// Copy constructor. The Documents array is copied shallowly, so the source and copy share
        /// the same Document instances.
        /// </summary>
        public UIApplicationResources(UIApplicationResources resources)
        {
            this.IconFilename = resources.IconFilename;
            this.ApplicationIdentifier = resources.ApplicationIdentifier;
            this.Documents = resources.Documents == null
                    ? null
                    : (Document[])resources.Documents.Clone();
        }


        public UIApplicationResources(Guid identifier, String iconFilename, Document[] documents)
        {
            this.ApplicationIdentifier = identifier;
            this.IconFilename = iconFilename;
            this.Documents = documents;
        }

        #endregion


        /// <summary>
        /// Gets or sets the array of documents associated with the application.
        /// </summary>
        public Document[] Documents
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the file containing the application's icon.
        /// </summary>
        public String IconFilename
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Platform's unique application identifier.
        /// </summary>
        public Guid ApplicationIdentifier
        {
            get;
            set;
        }


        #region ICloneable
        /// <summary>
        /// Creates a new <see cref="UIApplicationResources"/> that is an exact copy of this one.
        /// </summary>
        /// <returns>The new <see cref="UIApplicationResources"/>.</returns>
        public object Clone()
        {
            return new UIApplicationResources(this);
        }
        #endregion


        #region Object Overrides
        /// <summary>
        /// Compares the application Guid, the icon file name, and the Documents arrays element by
        /// element in order; both arrays being null also counts as equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            if (this.ApplicationIdentifier != ((UIApplicationResources)obj).ApplicationIdentifier)
            {
                return false;
            }

            if (!String.Equals(this.IconFilename, ((UIApplicationResources)obj).IconFilename))
            {
                return false;
            }

            // Check for nulls
            if (this.Documents == null ^ ((UIApplicationResources)obj).Documents == null)
            {
                return false;
            }

            // Documents
            if (this.Documents != null && !this.Documents.SequenceEqual(((UIApplicationResources)obj).Documents))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Uses the same fields as Equals; the documents are XORed in without regard to order, and
        /// an identical pair of documents contributes nothing.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            hash ^= this.ApplicationIdentifier.GetHashCode();
            hash ^= this.IconFilename == null ? 0 : this.IconFilename.GetHashCode();
            if (this.Documents != null)
            {
                foreach (var document in this.Documents)
                {
                    hash ^= document == null ? 0 : document.GetHashCode();
                }
            }
            return hash;
        }
        #endregion
    }
}
