/*
 * Reports a failure tied to one trace file and keeps that file's name and its OTDR data for the
 * handler. It builds on HandledException's default-message flag: when no message text was given,
 * Message is formatted from a resource with the file name. Both extra fields are written and read
 * under the keys "filename" and "otdrData", alongside the base flag.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Otdr.F200.UI.Properties;

namespace Ralsanex.Otdr.F200.UI
{
    public class BidirectionalManagementException : HandledException
    {
        private OtdrData otdrData;
        private string filename = string.Empty;

        public BidirectionalManagementException() : base()
        {
        }

        /// <summary>
        /// The base constructor takes no message, so the default-message flag is set and Message
        /// will show the resource text naming this file.
        /// </summary>
        public BidirectionalManagementException(string filename, OtdrData otdrData)
            : base()
        {
            this.filename = filename;
            this.otdrData = otdrData;
        }

        public BidirectionalManagementException(string message)
            : base(message)
        {
        }

        public BidirectionalManagementException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Reads back the two fields under the same keys that GetObjectData writes; the base
        /// constructor first restores the default-message flag.
        /// </summary>
        [CLSCompliant(false)]
        protected BidirectionalManagementException(ISerializationInfo info, StreamingContext context)
        : base(info, context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            this.filename = info.GetString("filename");
            this.otdrData = (OtdrData)info.GetValue("otdrData", typeof(OtdrData));
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            info.AddValue("filename", filename);
            info.AddValue("otdrData", otdrData);
            // The base adds the default-message flag after this class's own fields.
            base.GetObjectData(info, context);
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
                    // Null is rejected here, so a file name set through the property never formats
                    // as empty in Message.
                    throw new ArgumentNullException();
                }
                filename = value;
            }
        }

        public OtdrData OtdrData
        {
            get
            {
                return otdrData;
            }
            set
            {
                otdrData = value;
            }
        }

        public override string Message
        {
            get
            {
                if (this.DefaultMessage)
                {
                    // The file name fills the first placeholder of the resource text; a null name
                    // from the two-argument constructor formats as an empty string.
                    return string.Format(Resources.MessageBidirectionalManagementException, filename);
                }
                return base.Message;
            }
        }
    }
}
