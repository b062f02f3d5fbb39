/*
 * Extends ProtocolApplicationManifest with one extra serialized value, RemotePublicationUrl,
 * stored under a key of the same name. Both deserialization constructors give the base an
 * ISerializationInfo and then read that key, and the sealed OnGetObjectData hook writes it, so the
 * key name must stay identical in all three places. Explicit IApplicationManifest members return
 * the base values.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Detection
{
    [Serializable]
    public class RemotableProtocolApplicationManifest : ProtocolApplicationManifest, IRemotableProtocolApplicationManifest
    {
        public string RemotePublicationUrl { get; set; }

        public RemotableProtocolApplicationManifest()
        {
        }

        public RemotableProtocolApplicationManifest(ISerializationInfo info, StreamingContext context)
            : base (info, context)
        {
            RemotePublicationUrl = (string)info.GetValue("RemotePublicationUrl", typeof (string));
        }

        /// <summary>
        /// Reads the URL from the raw SerializationInfo after the base has read its own values from
        /// the wrapped copy.
        /// </summary>
        public RemotableProtocolApplicationManifest(SerializationInfo info, StreamingContext context)
            : base(new SerializationInfoWrapper(info), context)
        {
            RemotePublicationUrl = (string)info.GetValue("RemotePublicationUrl", typeof(string));
        }

        /// <summary>
        /// Sealed, so further subclasses cannot add their own serialized values through this hook.
        /// </summary>
        protected sealed override void OnGetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("RemotePublicationUrl", RemotePublicationUrl);
        }

        string IApplicationManifest.Arguments
        {
            get { return base.Arguments; }
        }

        string IApplicationManifest.FileName
        {
            get { return base.FileName; }
        }

        System.Drawing.Icon IApplicationManifest.Icon
        {
            get { return base.Icon; }
        }

        string IApplicationManifest.Name
        {
            get { return base.Name; }
        }

        bool IApplicationManifest.SingleInstance
        {
            get { return base.SingleInstance; }
        }
    }
}
