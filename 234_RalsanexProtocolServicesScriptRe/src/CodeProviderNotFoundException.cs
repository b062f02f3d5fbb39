/*
 * Exception reporting that a named code provider could not be found. Besides the base message, it
 * stores a provider name and an optional leading message. Both are serialized with a flag that
 * says whether Message is composed from resources, and that text is composed on each read using
 * the current UI culture.
 */
namespace Ralsanex.Protocol.Services.Script.Recorder {
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Ralsanex.Protocol.Services.Script.Recorder.Resources;
	
	[Serializable()]
	public class CodeProviderNotFoundException:ApplicationException, ISerializable {

		private readonly string providerName;
        /// <summary>
        /// Prefix placed before the resource text when defaultMessage is true. It is null from the
        /// parameterless constructor and is never set by the two base-message constructors.
        /// </summary>
        private readonly string message;
        private readonly bool defaultMessage;

		public CodeProviderNotFoundException():base() {
			providerName = string.Empty;
            message = null;
            defaultMessage = true;
		}
		/// <summary>
		/// Unlike the single-string constructor, this one keeps message in its own field instead of
		/// passing it to the base, so it appears as a leading line ahead of the resource text.
		/// </summary>
		public CodeProviderNotFoundException(string message, string providerName):base(){
			this.providerName = providerName;
            this.message = message;
            defaultMessage = true;
		}
		public CodeProviderNotFoundException(string message):base(message){
            defaultMessage = false;
		}
		public CodeProviderNotFoundException(string message, Exception inner):base(message, inner){
            defaultMessage = false;
        }
		protected CodeProviderNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {
			providerName = info.GetString("providerName");
            message = info.GetString("message");
            defaultMessage = info.GetBoolean("defaultMessage");
        }

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("providerName", providerName, typeof(string));
            info.AddValue("message", message, typeof(string));
            info.AddValue("defaultMessage", defaultMessage);
		}

		public string ProviderName {
			get { return providerName; }
		}

        public override string Message {
            get {
                if (!defaultMessage) {
                    return base.Message;
                } else {
                    string configManagerSectionMessage = string.Empty;
                    // A null or empty prefix adds nothing, so the text never starts with a blank
                    // line. For example, prefix "Section X" with provider "P" gives "Section X", a
                    // newline, then the template formatted with "P".
                    if (message != null && message.Length>0){
                        configManagerSectionMessage = message + System.Environment.NewLine;
                    }

                    // An empty provider name falls back to the fixed default text, which still
                    // follows any prefix.
                    if (providerName.Length == 0) {
                        configManagerSectionMessage += ResourceHelper.CodeProviderNotFoundDefault();
                    } else {
                        CultureInfo currentCulture = CultureInfo.CurrentUICulture;
                        configManagerSectionMessage = configManagerSectionMessage + string.Format(currentCulture, ResourceHelper.CodeProviderNotFound(), providerName);
                    }
                    return configManagerSectionMessage;
                }
            }
        }

    }
}
