using System;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Describes a resource document.
    /// </summary>
    public class Document : ICloneable
    {
        #region Constructors
        public Document()
        {
        }


        /// <summary>
        /// All fields are either value types or strings, so this copy is fully independent of the
        /// source.
        /// </summary>
        public Document(Document document)
        {
            this.DocumentType = document.DocumentType;
            this.Filename = document.Filename;
            this.Lcid = document.Lcid;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">The document type.</param>
        /// <param name="filename">The PDF document file name.</param>
        /// <param name="lcid">The document's language. Use <see cref="System.Globalization.CultureInfo.LCID"/>.</param>
        public Document(DocumentType type, String filename, int lcid)
        {
            this.DocumentType = type;
            this.Filename = filename;
            this.Lcid = lcid;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        public DocumentType DocumentType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the document file name.
        /// </summary>
        public String Filename
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Locale ID of the document (i.e.: 1033 for English (US) , 1036 for French (France), etc.).
        /// </summary>
        public int Lcid
        {
            get;
            set;
        }
        #endregion

        #region ICloneable
        /// <summary>
        /// Creates a new <see cref="Document"/> that is an exact copy of this one.
        /// </summary>
        /// <returns>The new <see cref="Document"/>.</returns>
        public object Clone()
        {
            return new Document(this);
        }
        #endregion


        #region Object Overrides
        /// <summary>
        /// Equal only when the type, file name and language ID match; the file name comparison is
        /// case-sensitive.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            if (this.DocumentType != ((Document)obj).DocumentType)
            {
                return false;
            }

            if (!String.Equals(this.Filename, ((Document)obj).Filename))
            {
                return false;
            }

            if (this.Lcid != ((Document)obj).Lcid)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Combines the enum value, the file name hash and the LCID with XOR. For example, type 0,
        /// a null file name and LCID 1033 hash to 1033.
        /// </summary>
        public override int GetHashCode()
        {
            return 0
                ^ (int)this.DocumentType
                ^ (this.Filename == null ? 0 : this.Filename.GetHashCode())
                ^ this.Lcid;
       }    
        #endregion
    }
}
