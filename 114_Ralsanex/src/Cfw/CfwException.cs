/*
 * Defines framework exceptions that carry the IContext in which they were raised. Their
 * constructors are internal, so only code in this assembly creates them, while the protected
 * constructors rebuild instances from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Ralsanex.Cfw
{
    [Serializable]
    public class CfwException : Exception
    {
        /// <summary>
        /// Set only by the internal constructors and exposed read-only through Context.
        /// </summary>
        private IContext context;

        protected CfwException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        internal CfwException(IContext context, string message)
            : base(message)
        {
            this.context = context;
        }

        internal CfwException(IContext context, string message, Exception innerException)
            : base(message, innerException)
        {
            this.context = context;
        }
        
        public IContext Context
        {
            get { return context; }
        }
    }

    [Serializable]
    public class CfwSymbolException : CfwException
    {
        /// <summary>
        /// Stays empty when the constructor used takes no symbol argument.
        /// </summary>
        private string symbolPath = string.Empty;

        protected CfwSymbolException(SerializationInfo info, StreamingContext context) : base(info, context) 
        {
            // Reads the same "symbolPath" key that GetObjectData writes, so the two names must
            // stay in step or deserialization throws.
            symbolPath = info.GetString("symbolPath");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The base call comes first so the standard Exception data is stored alongside the
            // symbol path.
            info.AddValue("symbolPath", symbolPath);
        }

        internal CfwSymbolException(IContext context, string message)
            : base(context, message)
        {
        }

        internal CfwSymbolException(IContext context, string message, string symbol)
            : base(context, message)
        {
            this.symbolPath = symbol;
        }

        internal CfwSymbolException(IContext context, string message, Exception innerException)
            : base(context, message, innerException)
        {
        }

        internal CfwSymbolException(IContext context, string message, Exception innerException, string symbol)
            : base(context, message, innerException)
        {
            this.symbolPath = symbol;
        }
    }
}
