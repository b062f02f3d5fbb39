/*
 * Builds GenericControl views for the view framework and holds each view's settings and content.
 * Content lives in an MvpManager keyed by the view ID text, created on first use by GetContent or
 * SetContent. Activation is synchronous: every asynchronous member reports false or does nothing.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Catalog.Cuif
{
    public class GenericViewBuilder : IViewBuilder, IAsynchronousActivation
    {
        private readonly CuifMainForm cuifMainForm;

        public GenericViewBuilder(CuifMainForm cuifMainForm)
        {
            this.cuifMainForm = cuifMainForm;
            ZoneNavigationPriority = 0;
        }

        public ViewID WorkspaceID { get; set; }

        public ViewID ViewID { get; set; }

        public ViewInfo ViewInfo { get; set; }

        public bool IsViewReady
        {
            get { return true; }
        }

        public ContentProcessor ContentProcessor { get; set; }

        public IContentFactory ContentFactory { get; set; }

        public MvpManager Mvp { get; set; }

        public bool KeepAlive { get; set; }

        public object ViewTag { get; set; }

        internal int ZoneNavigationPriority { get; set; }

        internal object GetContent()
        {
            if (null == Mvp)
            {
                Mvp = new MvpManager(this);
            }

            // An entry added earlier through SetContent is returned as is; ContentFactory is used
            // only when the key has no entry yet.
            return Mvp.Get(ViewID.ToString()) ?? Mvp.Add(ContentFactory, ViewID.ToString());
        }

        internal void SetContent(object content)
        {
            if (null == Mvp)
            {
                Mvp = new MvpManager(this);
            }

            Mvp.Add(content, ViewID.ToString());
        }

        /// <summary>
        /// Creates the control and gives it this builder's ViewID with a null tag and the current
        /// IWorkContext; the as cast yields null when T is not a type GenericControl converts to.
        /// </summary>
        T IViewBuilder.CreateView<T>()
        {
            GenericControl control = new GenericControl(this);
            control.OnCreateView(ViewID, null);
            control.SetWorkContext(Context.Get<IWorkContext>());
            return control as T;
        }

        /// <summary>
        /// Removes the content entry only when a manager exists and holds one for this view, so a
        /// second call does nothing.
        /// </summary>
        public void RemoveView(bool updateModel)
        {
            if ((Mvp != null) && (null != Mvp.Get(ViewID.ToString())))
            {
                Mvp.Remove(ViewID.ToString(), updateModel);
            }
        }

        /// <summary>
        /// Accepts any view info, so the framework never rejects one for this builder.
        /// </summary>
        public bool IsViewInfoValid(IViewInfo viewInfo)
        {
            return true;
        }

        #region IAsynchronousActivation Members

        public bool IsAsynchronousViewLoadingRequired
        {
            get { return false; }
        }

        public bool IsViewLoadingAsynchronous
        {
            get { return false; }
        }

        public bool IsViewSynchronized
        {
            get { return false; }
        }

        public bool IsWaitingAsynchronousActivationCompletion
        {
            get { return false; }
        }

        void IAsynchronousActivation.BeginAsynchronousActivation(IAsynchronousViewActivationListener asynchronousViewActivationListener)
        {
        }

        void IAsynchronousActivation.CancelAsynchronousActivation()
        {
        }

        #endregion
    }
}
