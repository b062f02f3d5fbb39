using System;
using System.Linq;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Defines the UI resources associated with a specific instrument
    /// </summary>
    public class UIInstrumentResources : ICloneable
    {
        #region Constructors
        public UIInstrumentResources()
        {
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="resources">The UIInstrumentResources to copy.</param>
        public UIInstrumentResources(UIInstrumentResources resources)
        {
            this.IconFilename = resources.IconFilename;
            this.InstrumentIdentifier = resources.InstrumentIdentifier;
            this.Documents = resources.Documents == null
                    ? null
                    : (Document[])resources.Documents.Clone();

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="identifier">The identifier used to uniquely identify a UIInstrumentResources.</param>
        /// <param name="iconFilename">The name of the filename containing the instrument's icon.</param>
        /// <param name="documents">The instrument's set of documents.</param>
        public UIInstrumentResources(Guid identifier, String iconFilename, Document[] documents)
        {
            this.InstrumentIdentifier = identifier;
            this.IconFilename = iconFilename;
            this.Documents = documents;
        }

        #endregion


        /// <summary>
        /// Gets or sets the array of documents associated with the instrument.
        /// </summary>
        public Document[] Documents
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the file containing the instrument's icon.
        /// </summary>
        public String IconFilename
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets this UIInstrument's unique identifier.
        /// </summary>
        public Guid InstrumentIdentifier
        {
            get;
            set;
        }

        #region ICloneable
        /// <summary>
        /// Creates a new <see cref="UIInstrumentResources"/> that is an exact copy of this one.
        /// </summary>
        /// <returns>The new <see cref="UIInstrumentResources"/>.</returns>
        public object Clone()
        {
            return new UIInstrumentResources(this);
        }
        #endregion

        #region Object Overrides
        /// <summary>
        /// The instance's identity is its Guid, icon file and ordered document list; a null icon
        /// file equals only a null icon file.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            if (this.InstrumentIdentifier != ((UIInstrumentResources)obj).InstrumentIdentifier)
            {
                return false;
            }

            if (!String.Equals(this.IconFilename, ((UIInstrumentResources)obj).IconFilename))
            {
                return false;
            }

            // Check for nulls
            if (this.Documents == null ^ ((UIInstrumentResources)obj).Documents == null)
            {
                return false;
            }

            // Documents
            if (this.Documents != null && !this.Documents.SequenceEqual(((UIInstrumentResources)obj).Documents))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The Guid, the icon name and each document are XORed together, with null contributing 0.
        /// Document order does not affect the hash, and duplicate documents cancel each other out.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            hash ^= this.InstrumentIdentifier.GetHashCode();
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
