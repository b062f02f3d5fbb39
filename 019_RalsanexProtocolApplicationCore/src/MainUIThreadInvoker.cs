using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Marshals calls onto the main window's thread. The shell runner hands it the main form
    /// when the window loads and takes it back when the window closes; until then (or after),
    /// no invoke is required and calls run on the caller's thread.
    /// </summary>
    public sealed class MainUIThreadInvoker : IMainUIThreadInvoker
    {
        private Form m_mainForm;
        private Thread m_mainFormThread;

        public void Initialize()
        {
        }

        public void Uninitialize()
        {
            m_mainForm = null;
        }

        public void SetMainForm(Form mainForm)
        {
            m_mainForm = mainForm;
            // Set from the main form's Load, on its thread: while Load runs, Mono's form reports InvokeRequired false to
            // the other threads.
            m_mainFormThread = Thread.CurrentThread;
        }

        public bool InvokeRequired
        {
            get
            {
                Form mainForm = m_mainForm;
                return mainForm != null && !mainForm.IsDisposed && (mainForm.InvokeRequired || Thread.CurrentThread != m_mainFormThread);
            }
        }

        public IAsyncResult BeginInvoke(Delegate method)
        {
            return BeginInvoke(method, null);
        }

        public IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            Form mainForm = m_mainForm;
            Guard.ThrowIfParamNull(mainForm, "mainForm");
            // On the main form's thread the call runs at once: a listener called back inside its own registration
            // (the test-ready notifier) must have acted before the registration returns.
            if (!InvokeRequired)
            {
                return Task.FromResult(method.DynamicInvoke(args));
            }
            return mainForm.BeginInvoke(method, args);
        }

        public object EndInvoke(IAsyncResult result)
        {
            var completed = result as Task<object>;
            return completed != null ? completed.Result : m_mainForm.EndInvoke(result);
        }

        public object Invoke(Delegate method)
        {
            return Invoke(method, null);
        }

        public object Invoke(Delegate method, params object[] args)
        {
            if (InvokeRequired)
            {
                return m_mainForm.Invoke(method, args);
            }
            return method.DynamicInvoke(args);
        }
    }
}
