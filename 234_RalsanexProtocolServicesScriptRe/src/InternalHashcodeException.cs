/*
 * Exception whose message is either the caller's own text or, when none was given, a fixed
 * localized error string. The only state it adds to serialization is the flag that chooses between
 * them, written by GetObjectData and read back by the protected constructor.
 */
namespace Ralsanex.Protocol.Services.Script.Recorder {
using System;
using System.Runtime.Serialization;
using Ralsanex.Protocol.Services.Script.Recorder.Resources;
	
	[Serializable()]
	public class InternalHashcodeException:ApplicationException, ISerializable {

        /// <summary>
        /// True only when built by the parameterless constructor or deserialized as true.
        /// </summary>
        private readonly bool defaultMessage;

		public InternalHashcodeException():base() {
            defaultMessage = true;
		}

        public InternalHashcodeException(string message):base(message){
            defaultMessage = false;
		}
		public InternalHashcodeException(string message, Exception inner):base(message, inner){
            defaultMessage = false;
        }
		protected InternalHashcodeException(SerializationInfo info, StreamingContext context) : base(info, context) {
            defaultMessage = info.GetBoolean("defaultMessage");
        }

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
            info.AddValue("defaultMessage", defaultMessage);
		}

        public override string Message {
            get {
                if (!defaultMessage) {
                    return base.Message;
                } else {
                    return ResourceHelper.InternalHashcodeError();
                }
            }
        }
    }
}
