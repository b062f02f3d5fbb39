using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Implementation of <see cref="ISharedUIItem{TSharedUIItemConfiguration}"/> that is the base class for the shared UI item concept.
    /// </summary>
    /// <typeparam name="TSharedUIItemConfiguration">Type of the interface to use for the loading of configuration file.</typeparam>
    public abstract class SharedUIItem<TSharedUIItemConfiguration> : ISharedUIItem<TSharedUIItemConfiguration>, ISharedUIItemController
        where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration
    {
        #region Fields

        /// <summary>
        /// Keeps the current status of the display of this shared item.
        /// </summary>
        private bool m_isConnected;

        private EventHandler m_sharedUIItemShowing;
        private EventHandler m_sharedUIItemClosing;

        #endregion Fields

        #region ISharedUIItemEvents

        /// <summary>
        /// Occurs when this instance shows his hosting <see cref="ContainerControl"/>.
        /// </summary>        
        public event EventHandler SharedUIItemShowing
        {
            add
            {
                lock (this)
                {
                    m_sharedUIItemShowing += value;
                }
            }
            remove
            {
                lock (this)
                {
                    m_sharedUIItemShowing -= value;
                }
            }
        }

        /// <summary>
        /// Occurs when this instance closes his hosting <see cref="ContainerControl"/>.
        /// </summary>        
        public event EventHandler SharedUIItemClosing
        {
            add
            {
                lock (this)
                {
                    m_sharedUIItemClosing += value;
                }
            }
            remove
            {
                lock (this)
                {
                    m_sharedUIItemClosing -= value;
                }
            }
        }
        #endregion ISharedUIItemEvents

        #region ISharedUIItem<TSharedUIItemConfiguration> Members

        /// <summary>
        /// Initializes this instance to be ready to be connected.
        /// </summary>
        void ISharedUIItem.Initialize()
        {
            this.OnInitialize();
        }

        /// <summary>
        /// Uninitializes the instance to be ready to be disconnected.
        /// </summary>
        void ISharedUIItem.UnInitialize()
        {
            this.OnUnInitialize();
        }

        /// <summary>
        /// Applies configuration to this instance by applying values of the given <paramref name="itemConfiguration"/> that's loaded from configuration file.
        /// </summary>
        /// <param name="itemConfiguration">The item configuration interface.</param>
        void ISharedUIItem<TSharedUIItemConfiguration>.ApplyConfiguration(TSharedUIItemConfiguration itemConfiguration)
        {
            this.OnApplyConfiguration(itemConfiguration);
        }

        #endregion ISharedUIItem<TSharedUIItemConfiguration> Members

        #region ISharedUIItemController

        /// <summary>
        /// Connects to the items hosting <see cref="ContainerControl"/>.
        /// </summary>
        void ISharedUIItemController.Connect()
        {
            this.OnConnect();
            this.OnItemShowing();
            m_isConnected = true;
        }

        /// <summary>
        /// Disconnects from the items hosting <see cref="ContainerControl"/>.
        /// </summary>
        void ISharedUIItemController.Disconnect()
        {
            this.OnItemClosing();
            this.OnDisconnect();
            m_isConnected = false;
        }

        /// <summary>
        /// Indicates whether or not the shared UI item is connected (attached) to an hosting <see cref="ContainerControl"/>.
        /// </summary>
        bool ISharedUIItemController.IsConnected
        {
            get { return m_isConnected; }
        }

        #endregion ISharedUIItemController

        #region Protected Properties

        /// <summary>
        /// Gets or sets the control that this shared UI item contains.
        /// </summary>
        /// <value>Control of this shared UI item.</value>
        protected Control Control { get; set; }

        #endregion Protected Methods

        #region Event Firing Methods

        private void OnItemShowing()
        {
            if (this.m_sharedUIItemShowing != null)
            {
                this.m_sharedUIItemShowing(this, EventArgs.Empty);
            }
        }

        private void OnItemClosing()
        {
            if (this.m_sharedUIItemClosing != null)
            {
                this.m_sharedUIItemClosing(this, EventArgs.Empty);
            }
        }
        #endregion -- Event Firing Methods

        #region System.IDisposable

        void IDisposable.Dispose()
        {
            OnDispose();

            if (Control != null)
            {
                Control.Dispose();
                Control = null;
            }
        }

        #endregion System.IDisposable

        #region Template Methods

        [CoverageExclude]
        protected virtual void OnDispose()
        {
        }

        [CoverageExclude]
        protected virtual void OnConnect()
        {            
        }

        [CoverageExclude]
        protected virtual void OnDisconnect()
        {            
        }
        
        [CoverageExclude]
        protected virtual void OnInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnUnInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnApplyConfiguration(TSharedUIItemConfiguration itemConfiguration)
        {
        }

        #endregion Template Methods
    }
}
