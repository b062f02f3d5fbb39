/*
 * Base for UI managers that carry an id and a context, are switched on and off against a UIView
 * through the subclass's ActivateManager and DeactivateManager, and can time units of work as
 * disposable blocks. A subclass calls NewBlock, typically in a using statement; disposing the
 * block raises BlockCompleted with the block's name, type, data, creation time and completion
 * time. Subscribers attach through the public BlockCompletedReserved event, which forwards to the
 * private event.
 */
using System;
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Data;
using Ralsanex.Kernos.Reflection;


namespace Ralsanex.Cfw.UI
{
    public abstract class UIManager
    {
        // Fields
        private readonly string id;
        private readonly IContext context;

        // Event Handlers
        private event EventHandler<UIBlockCompletedArgs> BlockCompleted;
        public event EventHandler<UIBlockCompletedArgs> BlockCompletedReserved
        {
            add { this.BlockCompleted += value; }
            remove { this.BlockCompleted -= value; }
        }

        protected abstract void ActivateManager(UIView uiView);
        protected abstract void DeactivateManager(UIView uiView);

        protected UIManager(string pId, IContext context)
        {
            this.id = pId;
            this.context = context;
        }

        /// <summary>
        /// The unique id by which this view manager is identified in the CFW.
        /// </summary>
        public string Id
        {
            get { return this.id; }
        }

        public IContext Context
        {
            get { return this.context; }
        }

        /// <summary>
        /// The associated <see cref="UIView"/> in the <paramref name="context"/>.
        /// </summary>
        public UIView View
        {
            get
            {
                // Looked up anew on every access; nothing is cached here.
                return UIView.FindView(this.context, this);
            }
        }

        /// <summary>
        /// Routes an association change to the matching subclass hook: true calls ActivateManager,
        /// false calls DeactivateManager, both with the same view.
        /// </summary>
        internal void SetManagerViewAssociation(UIView uiView, bool activate)
        {
            if (activate)
            {
                this.ActivateManager(uiView);
            }
            else
            {
                this.DeactivateManager(uiView);
            }
        }

        /// <summary>
        /// Looks up a UI manager in the supplied context using the given UI manager id.
        /// </summary>
        /// <param name="context">The context to look for the UI manager.</param>
        /// <param name="managerId">The id of the UI manager.</param>
        /// <returns>The UI manager found in the given context with the specified id.</returns>
        public static UIManager FindManager(IContext context, string managerId)
        {
            return UIViewManagerRepository.Get(context).GetManagerById(managerId);
        }

        protected UIBlock NewBlock(UIBlockType pBlockType, string pBlockName)
        {
            return this.NewBlock(pBlockType, pBlockName, null);
        }

        /// <summary>
        /// pData is optional and travels unchanged into the completed-event arguments.
        /// </summary>
        protected UIBlock NewBlock(UIBlockType pBlockType, string pBlockName, object pData)
        {
            return new UIBlock(this, pBlockType, pBlockName, pData);
        }

        private void DisposeUIBlock(UIBlock pBlock)
        {
            // With no subscribers nothing is raised; the end time is taken here, so the interval
            // runs from block construction to disposal.
            if (this.BlockCompleted != null)
                this.BlockCompleted(this, new UIBlockCompletedArgs(this.Context,
                                                                 this,
                                                                 pBlock.Name,
                                                                 pBlock.Type,
                                                                 pBlock.CreationTime,
                                                                 DateTime.Now,
                                                                 pBlock.Data));
        }

        protected sealed class UIBlock : IDisposable
        {
            private UIManager manager;
            private readonly UIBlockType type;
            private readonly string name;
            private readonly object data;
            
            /// <summary>
            /// Captured when the block is constructed and paired with DateTime.Now at disposal to
            /// give the block's duration.
            /// </summary>
            private readonly DateTime creationTime = DateTime.Now;

            internal UIBlock(UIManager manager, UIBlockType type, string blockName, object data)
            {
                // A block must belong to a manager, since disposal reports through it.
                if (manager == null)
                    throw new ArgumentNullException("manager");

                this.manager = manager;
                this.type = type;
                this.name = blockName;
                this.data = data;
            }

            public void Dispose()
            {
                // Clearing manager before notifying makes Dispose idempotent: a second call finds
                // null and raises nothing, so each block reports at most once.
                UIManager pManager = this.manager;
                this.manager = null;

                if (pManager != null)
                    pManager.DisposeUIBlock(this);
            }

            public string Name
            {
                get { return this.name; }
            }

            public UIBlockType Type
            {
                get { return this.type; }
            }

            public DateTime CreationTime
            {
                get { return this.creationTime; }
            }

            public object Data
            {
                get { return this.data; }
            }
        }
    }
}
