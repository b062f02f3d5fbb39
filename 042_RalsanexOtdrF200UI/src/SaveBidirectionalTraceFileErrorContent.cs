/*
 * Pairs the name of a file with the exception raised while saving it, and formats both into a user
 * message. The public constructor and both setters reject null, so an instance built through them
 * always has a filename and an exception for ToString. The protected constructor and GetObjectData
 * move the two fields through a Kernos ISerializationInfo under the keys "filename" and
 * "exception".
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using Ralsanex.Kernos;
using Ralsanex.Otdr.F200.UI.Properties;

namespace Ralsanex.Otdr.F200.UI
{
    public class SaveBidirectionalTraceFileErrorContent
    {
        private Exception exception;
        private string filename = string.Empty;

        public SaveBidirectionalTraceFileErrorContent(string filename, Exception exception)
        {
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

        [CLSCompliant(false)]
        protected SaveBidirectionalTraceFileErrorContent(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            filename = info.GetString("filename");
            exception = (Exception)info.GetValue("exception", typeof(Exception));
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("filename", filename);
            info.AddValue("exception", exception);
        }

        public Exception Exception
        {
            get
            {
                return exception;
            }

            set
            {
                // A null value throws with no parameter name and leaves the current exception in
                // place.
                if (value == null)
                    throw new ArgumentNullException();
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
                    throw new ArgumentNullException();
                filename = value;
            }
        }

        public override string ToString()
        {
            // The resource format gets the filename as argument 0 and the exception's Message as
            // argument 1.
            return string.Format(Resources.MessageSaveBidirectionalFileError, filename, exception.Message);
        }
    }
}
