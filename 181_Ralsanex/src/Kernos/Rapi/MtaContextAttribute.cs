/*
 * Makes a context-bound class accept only a context that holds a property named "MtaContext". It
 * also adds an MtaMessageSink, wrapping the next sink, to each such context's server sink chain,
 * so calls into the object pass through that sink first.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Activation;

namespace Ralsanex.Kernos.Rapi
{
    [AttributeUsage(AttributeTargets.Class)]
    class MtaContextAttribute : ContextAttribute, IContributeServerContextSink
    {
        public MtaContextAttribute()
            : base("MtaContext")
        {
        }

        public override bool IsContextOK(Context ctx, IConstructionCallMessage ctorMsg)
        {
            if (ctx.GetProperty("MtaContext") == null)
                return false;

            return base.IsContextOK(ctx, ctorMsg);
        }

        public override bool IsNewContextOK(Context newCtx)
        {
            return base.IsNewContextOK(newCtx);
        }

        public IMessageSink GetServerContextSink(IMessageSink nextSink)
        {
            return new MtaMessageSink(nextSink);
        }
    }
}
