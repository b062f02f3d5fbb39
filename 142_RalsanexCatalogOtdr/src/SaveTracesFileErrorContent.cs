using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Kernos;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Ralsanex.Catalog.Otdr
{
    /// <summary>
    /// Defines an error content of SaveTracesFileException
    /// </summary>
    public class SaveTracesFileErrorContent
    {
        #region Variables membres

        private Exception exception;
        private string filename = string.Empty;

        #endregion Variables membres

        #region Constructeurs et destructeur

        /// <summary>
        /// Instantiates an instance of the SaveTracesFileErrorContent class.
        /// </summary>
        /// <param name="filename">Name of file associated to the exception.</param>
        /// <param name="exception">Base inner exception</param>
        public SaveTracesFileErrorContent(string filename, Exception exception)
        {
            // Both arguments are checked so that ToString never meets a null.
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }
            this.filename = filename;

            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }
            this.exception = exception;
        }

        #endregion Constructeurs et destructeur

        #region Propriétés

        public Exception Exception
        {
            get
            {
                return exception;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                exception = value;
            }
        }

        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                filename = value;
            }
        }
        #endregion Propriétés

        #region Méthodes publiques

        /// <summary>
        /// <see cref="object.ToString"/>
        /// </summary>
        public override string ToString()
        {
            // Formats the file name and the error text into the localized template, with invariant
            // culture.
            return string.Format(CultureInfo.InvariantCulture, Resources.MSG_FILE_NOT_SAVED_EXCEPTION, filename.ToString(), exception.Message);
        }

        #endregion Méthodes publiques

        #region ISerializableInfo Members
        /// <summary>
        /// Instantiates an instance of the SaveTracesFileErrorContent class.
        /// </summary>
        /// <param name="info">the ISerializationInfo information</param>
        /// <param name="context">The StreamingContext</param>
        [CLSCompliant(false)]
        protected SaveTracesFileErrorContent(ISerializationInfo info,
                         StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Reads back the keys that GetObjectData writes; the two must stay the same.
            this.filename = info.GetString("filename");
            this.exception = (Exception)info.GetValue("exception", typeof(Exception));
        }

        /// <summary> Sets the serialization information with the file name and the exception.</summary>
        /// <param name="info"> The information</param>
        /// <param name="context"> The StreamingContext</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info,
                                          StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("filename", this.filename);
            info.AddValue("exception", this.exception);
        }
        #endregion ISerializable Members
    }
}
