/*
 * Installs a server context sink so that synchronous remoting calls into classes marked with this
 * attribute do not run on a single-threaded-apartment thread. When the attribute is on a
 * context-bound class, the runtime asks it for a server context sink, which wraps the next sink in
 * the chain. A synchronous call arriving on an STA thread is handed to a delegate run on a
 * thread-pool thread. That thread re-enters the captured context with DoCallBack and forwards the
 * message. Calls on other threads, and every asynchronous call, go straight to the next sink.
 */
using System;
using System.Threading;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace Ralsanex.Kernos.Rapi
{
    internal class MtaMessageSink : IMessageSink
    {
        private IMessageSink nextSink;

        public MtaMessageSink(IMessageSink nextSink)
        {
            this.nextSink = nextSink;
        }

        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            return nextSink.AsyncProcessMessage(msg, replySink);
        }

        public IMessageSink NextSink
        {
            get { return nextSink; }
        }

        public IMessage SyncProcessMessage(IMessage msg)
        {
            // Only STA callers are detoured. The calling thread blocks in EndInvoke until the pool
            // thread finishes, so the call stays synchronous for its caller.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                // Thread.CurrentContext is read here, on the calling thread, so the pool thread
                // can later enter the same context through DoCallBack.
                MtaContextSink ctx = new MtaContextSink(Thread.CurrentContext, nextSink);
                SyncProcessMessageFunc function = new SyncProcessMessageFunc(ctx.SyncProcessMessage);
                IAsyncResult arch = function.BeginInvoke(msg, null, this);
                IMessage ret = function.EndInvoke(arch);
                return ret;
            }
            else
            {
                return nextSink.SyncProcessMessage(msg);
            }
        }

        /// <summary>
        /// Carries one message across the thread switch. msg and ret are fields because the
        /// CrossContextDelegate takes no arguments and returns nothing. A new instance is built per
        /// call, so these fields are never shared between calls.
        /// </summary>
        private class MtaContextSink
        {
            private Context context;
            private IMessageSink sink;
            private IMessage msg;
            private IMessage ret;

            public MtaContextSink(Context context, IMessageSink sink)
            {
                this.context = context;
                this.sink = sink;
            }

            public IMessage SyncProcessMessage(IMessage msg)
            {
                this.msg = msg;
                this.context.DoCallBack(new CrossContextDelegate(ExecuteSyncProcessMessage));
                return ret;
            }

            private void ExecuteSyncProcessMessage()
            {
                ret = sink.SyncProcessMessage(msg);
            }
        }

        private delegate IMessage SyncProcessMessageFunc(IMessage msg);

    }

    [AttributeUsage(AttributeTargets.Class)]
    internal class MtaContextAttribute : ContextAttribute, IContributeServerContextSink
    {
        public MtaContextAttribute()
            : base("MtaContext")
        {
        }

        /// <summary>
        /// A context without a property named MtaContext is refused, so the runtime builds a new
        /// context for the object, and that context gets this attribute's sink.
        /// </summary>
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

        /// <summary>
        /// Called by the runtime while building the server sink chain; the returned sink sits in
        /// front of nextSink.
        /// </summary>
        public IMessageSink GetServerContextSink(IMessageSink nextSink)
        {
            return new MtaMessageSink(nextSink);
        }
    }
}
