/*
 * Event argument types for UI events carry the context plus a window, view, manager and optional
 * data. The shorter constructors chain to the full one, passing null for the manager and data they
 * omit. UICancelEventArgs adds a settable Cancel flag.
 */
namespace Ralsanex.Cfw.UI
{
    public class UIEventArgs : CfwEventArgs
    {
        private IUIWindow window;
        private UIView view;
        private UIManager manager;
        private object data;

        public UIEventArgs(IContext context, IUIWindow window, UIView uiView)
            : this(context, window, uiView, null, null)
        {
        }

        public UIEventArgs(IContext context, IUIWindow window, UIView uiView, UIManager manager)
            : this(context, window, uiView, manager, null)
        {
        }

        /// <summary>
        /// Only this constructor stores fields; every other constructor in both classes ends here,
        /// with the context handed to CfwEventArgs.
        /// </summary>
        public UIEventArgs(IContext context, IUIWindow window, UIView uiView, UIManager manager, object data)
            : base(context)
        {
            this.view = uiView;
            this.window = window;
            this.manager = manager;
            this.data = data;
        }

        public IUIWindow Window
        {
            get { return window; }
        }

        public UIView View
        {
            get { return view; }
        }

        public UIManager Manager
        { 
            get { return manager; }
        }

        public object Data
        {
            get { return data; }
        }
    }

    public class UICancelEventArgs : UIEventArgs
    {
        /// <summary>
        /// Defaults to false; it is the one member handlers can change, so it is the only value
        /// they can pass back to the code that raised the event.
        /// </summary>
        private bool cancel;
        
        public UICancelEventArgs(IContext context, IUIWindow window, UIView uiView)
            : base(context, window, uiView)
        {
        }

        public UICancelEventArgs(IContext context, IUIWindow window, UIView uiView, UIManager manager)
            : base(context, window, uiView, manager)
        {
        }

        public UICancelEventArgs(IContext context, IUIWindow window, UIView uiView, UIManager manager, object data)
            : base(context, window, uiView, manager, data)
        {
        }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
