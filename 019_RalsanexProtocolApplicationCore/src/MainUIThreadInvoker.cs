using System;
using System.Threading;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Marshals calls onto the main window's thread. The shell runner hands it the main form
    /// when the window loads and takes it back when the window closes. Before the window loads,
    /// calls go to the thread that initialized the invoker (the one that builds and runs the main
    /// form: the start's forms shown on the splash screen's thread connect their models there);
    /// after it closes, no invoke is required and calls run on the caller's thread.
    /// </summary>
    public sealed class MainUIThreadInvoker : IMainUIThreadInvoker
    {
        private Form m_mainForm;
        private Thread m_mainFormThread;
        private Control m_startControl;

        public void Initialize()
        {
            m_startControl = new Control();
            m_startControl.CreateControl();
            m_mainFormThread = Thread.CurrentThread;
        }

        public void Uninitialize()
        {
            m_mainForm = null;
            DisposeStartControl();
        }

        private void DisposeStartControl()
        {
            if (m_startControl != null)
            {
                m_startControl.Dispose();
                m_startControl = null;
            }
        }

        private Control Target
        {
            get { return m_mainForm ?? m_startControl; }
        }

        public void SetMainForm(Form mainForm)
        {
            DisposeStartControl();
            m_mainForm = mainForm;
            // Set from the main form's Load, on its thread: while Load runs, Mono's form reports InvokeRequired false to
            // the other threads.
            m_mainFormThread = Thread.CurrentThread;
        }

        public bool InvokeRequired
        {
            get
            {
                Control target = Target;
                return target != null && !target.IsDisposed && (target.InvokeRequired || Thread.CurrentThread != m_mainFormThread);
            }
        }

        public IAsyncResult BeginInvoke(Delegate method)
        {
            return BeginInvoke(method, null);
        }

        public IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            Control mainForm = Target;
            Guard.ThrowIfParamNull(mainForm, "mainForm");
            // Queued on the main form's thread too, so the caller returns first (the Modify Structure form's OK
            // returns before the apply, whose wait form the queued swap closes); Call gives an EventHandler its arguments.
            return mainForm.BeginInvoke(new Func<object>(() => Call(method, args)));
        }

        public object EndInvoke(IAsyncResult result)
        {
            return Target.EndInvoke(result);
        }

        public object Invoke(Delegate method)
        {
            return Invoke(method, null);
        }

        public object Invoke(Delegate method, params object[] args)
        {
            if (InvokeRequired)
            {
                return Target.Invoke(method, args);
            }
            return Call(method, args);
        }

        /// <summary>
        /// As a control's Invoke: an EventHandler given no arguments is called with the main form and EventArgs.Empty.
        /// </summary>
        private object Call(Delegate method, object[] args)
        {
            EventHandler handler = method as EventHandler;
            if (handler != null && (args == null || args.Length == 0))
            {
                handler(Target, EventArgs.Empty);
                return null;
            }
            return method.DynamicInvoke(args);
        }
    }
}
