/*
 * Exception thrown when no registered sending channel can build a message sink for a remote URL.
 * It keeps the URL and type name and serializes them along with a flag that records whether the
 * caller supplied its own text. When no text was supplied, it builds its message on each read from
 * localized resource strings.
 */
namespace Ralsanex.Protocol.Services.Script.Recorder {
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Ralsanex.Protocol.Services.Script.Recorder.Resources;

	[Serializable()]
	public class ChannelNotFoundException:ApplicationException, ISerializable {

		/// <summary>
		/// Set by the two-string constructor and read by the Message getter, which formats it
		/// together with typeName into the resource template.
		/// </summary>
		private readonly string remoteUrl;
        private readonly string typeName;
        /// <summary>
        /// True when the caller passed no text, so Message is built from resources; false when the
        /// base message is returned as given.
        /// </summary>
        private readonly bool defaultMessage;

		public ChannelNotFoundException():base() {
			remoteUrl = string.Empty;
            typeName = string.Empty;
            defaultMessage = true;
		}
		public ChannelNotFoundException(string remoteUrl, string typeName):base(){
			this.remoteUrl = remoteUrl;
            this.typeName = typeName;
            defaultMessage = true;
		}
		public ChannelNotFoundException(string message):base(message){
            defaultMessage = false;
		}
		public ChannelNotFoundException(string message, Exception inner):base(message, inner){
            defaultMessage = false;
        }
		/// <summary>
		/// remoteUrl, typeName and defaultMessage are read back.
		/// </summary>
		protected ChannelNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {
			remoteUrl = info.GetString("remoteUrl");
            typeName = info.GetString("typeName");
            defaultMessage = info.GetBoolean("defaultMessage");
        }

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			// Writes the same three keys that the serialization constructor reads back, so
			// renaming a key on only one side breaks deserialization.
			info.AddValue("remoteUrl", remoteUrl, typeof(string));
            info.AddValue("typeName", typeName, typeof(string));
            info.AddValue("defaultMessage", defaultMessage);
		}

		public string RemoteUrl {
			get { return remoteUrl; }
		}

        public override string Message {
            get {
                if (!defaultMessage) {
                    return base.Message;
                } else {
                    // An empty URL, as left by the parameterless constructor, selects the fixed
                    // default text. Otherwise the template receives the URL as argument 0 and the
                    // type name as argument 1.
                    if (remoteUrl.Length == 0) {
                        return ResourceHelper.ChannelNotFoundDefault();
                    } else {
                        CultureInfo currentCulture = CultureInfo.CurrentUICulture;
                        return string.Format(currentCulture, ResourceHelper.ChannelNotFound(), remoteUrl, typeName);
                    }
                }
            }
        }

    }
}
