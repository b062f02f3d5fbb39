using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Catalog.Otdr;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Catalog.Otdr
{
    /// <summary>
    /// Defines exception thrown by the Storage manager.
    /// </summary>
    [Serializable]
    public class StorageException : HandledException
    {
        #region Variables membres

        /// <summary>
        /// Starts empty so Filename is never null, even with the constructors that take no name.
        /// </summary>
        private string filename = string.Empty;

        #endregion Variables membres

        #region Constructeurs et destructeur

        /// <summary>
        /// Instantiates an instance of the StorageException class.
        /// </summary>
        public StorageException()
        {
        }

        /// <summary>
        /// Instantiates an instance of the StorageException class.
        /// </summary>
        /// <param name="message">The error message.</param>
        public StorageException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Instantiates an instance of the StorageException class.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">Base inner exception</param>
        public StorageException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Instantiates an instance of the StorageException class.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="filename">Name of file associated to the exception.</param>
        public StorageException(string message, string filename)
            : base(message)
        {
            // A null file name is rejected so the never-null rule holds.
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }
            this.filename = filename;
        }

        #endregion Constructeurs et destructeur

        #region Propriétés

        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                // The same rule applies on assignment.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                filename = value;
            }
        }
        #endregion Propriétés

        #region ISerializableInfo Members

        /// <summary>
        /// Instantiates an instance of the StorageException class.
        /// </summary>
        /// <param name="info">the ISerializationInfo information</param>
        /// <param name="context">The StreamingContext</param>
        [CLSCompliant(false)]
        protected StorageException(ISerializationInfo info,
                         StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            filename = info.GetString("filename");
        }

        /// <summary>
        /// Sets the System.Runtime.Serialization.SerializationInfo with information about the exception. 
        /// Overrides the behavior of Exception.
        /// GetObjectData
        /// </summary>
        /// <param name="info"> The information</param>
        /// <param name="context"> The StreamingContext</param>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info,
                                       StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            base.GetObjectData(info, context);
            info.AddValue("filename", filename);
        }

        #endregion ISerializableInfo Members
    }
}
