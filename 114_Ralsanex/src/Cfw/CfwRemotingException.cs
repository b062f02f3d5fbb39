using System;
using System.Runtime.Serialization;

namespace Ralsanex.Cfw
{
    /// <summary>
    /// A remoting failure of the framework, with the remote id it concerns.
    /// </summary>
    [Serializable]
    public class CfwRemotingException : CfwException
    {
        private string remoteId = string.Empty;

        protected CfwRemotingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            remoteId = info.GetString("remoteId");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("remoteId", remoteId);
        }

        internal CfwRemotingException(IContext context, string message, string remoteId)
            : base(context, message)
        {
            this.remoteId = remoteId;
        }

        public string RemoteId
        {
            get { return remoteId; }
        }
    }
}
