/*
 * Exception that reports the caller's message when one is given, and otherwise a fixed localized
 * special-call error text. Its only added state, the flag that chooses between the two, travels
 * through serialization under the key defaultMessage.
 */
namespace Ralsanex.Protocol.Services.Script.Recorder {
using System;
using System.Runtime.Serialization;
using Ralsanex.Protocol.Services.Script.Recorder.Resources;
	
	[Serializable()]
	public class SpecialCallException : ApplicationException, ISerializable {

        private readonly bool defaultMessage;

		public SpecialCallException():base() {
            defaultMessage = true;
		}

        public SpecialCallException(string message) : base(message) {
            defaultMessage = false;
		}
		public SpecialCallException(string message, Exception inner):base(message, inner){
            defaultMessage = false;
        }

		/// <summary>
		/// Reads the key written by GetObjectData, so both sides must use the same name.
		/// </summary>
		protected SpecialCallException(SerializationInfo info, StreamingContext context) : base(info, context) {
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
                    return ResourceHelper.SpecialCallError();
                }
            }
        }

    }
}
