using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A Base class for any shared UI item that is showing its contents in the main window's ToolStripItem colection.
    /// </summary>
    /// <typeparam name="TItemConfiguration">Type of the interface to use for the loading of configuration file.</typeparam>
    public abstract class ToolStripSharedUIItem<TItemConfiguration> : SharedUIItem<TItemConfiguration>
        where TItemConfiguration : ToolStripSharedUIItemConfiguration
    {
        #region Fields

        private readonly StatusStrip m_toolStrip;
        private ToolStripSeparatorPosition m_separatorPosition;
        private IndexedToolStripSeparator m_toolStripSeparatorLeft;
        private IndexedToolStripSeparator m_toolStripSeparatorRight;

        #endregion Fields

        #region Properties

        private int Index { get; set; }
        private ToolStripItemAlignment Alignment { get; set; }

        private ToolStripSeparatorPosition SeparatorPosition
        {
            get { return m_separatorPosition; }
            set { m_separatorPosition = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolStripSharedUIItem{TItemConfiguration}"/> class.
        /// </summary>
        /// <param name="servicesProvider">The <see cref="ISharedUILayoutServicesProvider"/> that provides us with the ToolStrip each shared UI Item is created with.</param>
        protected ToolStripSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
        {
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");
            m_toolStrip = servicesProvider.StatusStripService.MainFormStatusStrip;
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Initializes this instance to be ready to be connected.
        /// </summary>
        protected sealed override void OnInitialize()
        {
            if (SeparatorPosition == ToolStripSeparatorPosition.After || SeparatorPosition == ToolStripSeparatorPosition.Both)
            {
                m_toolStripSeparatorLeft = new IndexedToolStripSeparator(ToolStripSeparatorPosition.After);
                AddItemToToolStrip(m_toolStripSeparatorLeft);
            }

            OnToolStripItemInitialize();

            if (SeparatorPosition == ToolStripSeparatorPosition.Before || SeparatorPosition == ToolStripSeparatorPosition.Both)
            {
                m_toolStripSeparatorRight = new IndexedToolStripSeparator(ToolStripSeparatorPosition.Before);
                AddItemToToolStrip(m_toolStripSeparatorRight);
            }
        }

        /// <summary>
        /// Uninitializes the instance to be ready to be disconnected.
        /// </summary>
        protected sealed override void OnUnInitialize()
        {
            OnToolStripItemUninitialize();

            if (m_toolStripSeparatorLeft != null)
            {
                RemoveItemFromToolStrip(m_toolStripSeparatorLeft);
            }

            if (m_toolStripSeparatorRight != null)
            {
                RemoveItemFromToolStrip(m_toolStripSeparatorRight);
            }
        }

        /// <summary>
        /// Applies configuration to this instance by applying values of the given <paramref name="itemConfiguration"/> that's loaded from configuration file.
        /// </summary>
        /// <param name="itemConfiguration">The item configuration interface.</param>
        protected sealed override void OnApplyConfiguration(TItemConfiguration itemConfiguration)
        {
            Alignment = itemConfiguration.Alignment;
            Index = itemConfiguration.Index;
            SeparatorPosition = itemConfiguration.SeparatorPosition;

            OnToolStripItemApplyConfiguration(itemConfiguration);
        }

        protected sealed override void OnDispose()
        {
            OnToolStripItemDispose();

            if (m_toolStripSeparatorLeft != null)
            {
                m_toolStripSeparatorLeft.Dispose();
            }

            if (m_toolStripSeparatorRight != null)
            {
                m_toolStripSeparatorRight.Dispose();
            }

            m_toolStripSeparatorLeft = null;
            m_toolStripSeparatorRight = null;
        }

        #endregion Overrides

        #region Methods

        protected void AddItemToToolStrip<TItem>(TItem itemToAdd)
            where TItem : ToolStripItem, IIndexedToolStripItem
        {
            int indexToStartAdding = 0;
            bool foundSpring = false;

            itemToAdd.Index = Index;

            if (Alignment == ToolStripItemAlignment.Right)
            {
                for (int i = 0; i < m_toolStrip.Items.Count; ++i)
                {
                    ToolStripItem currentItem = m_toolStrip.Items[i];
                    ToolStripStatusLabel springItem = currentItem as ToolStripStatusLabel;
                    if (springItem != null)
                    {
                        if (springItem.Spring)
                        {
                            indexToStartAdding = i + 1;
                            foundSpring = true;
                            break;
                        }
                    }
                }

                if (foundSpring == false)
                {
                    IndexedToolStripStatusLabel springItem = new IndexedToolStripStatusLabel();
                    springItem.Spring = true;
                    springItem.Index = int.MaxValue;
                    springItem.Alignment = ToolStripItemAlignment.Left;
                    m_toolStrip.Items.Add(springItem);
                    indexToStartAdding = m_toolStrip.Items.Count;
                }
            }
            else
            {
                indexToStartAdding = 0;
            }

            if (indexToStartAdding == m_toolStrip.Items.Count)
            {
                m_toolStrip.Items.Add(itemToAdd);
            }
            else
            {
                for (int i = indexToStartAdding; i < m_toolStrip.Items.Count; ++i)
                {
                    int? itemIndex = ((m_toolStrip.Items[i] as IIndexedToolStripItem) == null) ? null : ((IIndexedToolStripItem)m_toolStrip.Items[i]).Index;

                    IndexedToolStripSeparator item = itemToAdd as IndexedToolStripSeparator;

                    if ((itemIndex.HasValue == false) || (Index < itemIndex)) 
                    {
                        // insert before the item
                        m_toolStrip.Items.Insert(i, itemToAdd);
                        return;
                    }
                    else if ((Index == itemIndex) && (item != null) && (item.Position == ToolStripSeparatorPosition.Before))
                    {
                        // insert before the item
                        m_toolStrip.Items.Insert(i, itemToAdd);
                        return;
                    }
                    else if ((Index == itemIndex) && (item != null) && (item.Position == ToolStripSeparatorPosition.After))
                    {
                        // insert after the item
                        m_toolStrip.Items.Insert(i + 1, itemToAdd);
                        return;
                    }
                    else if (Index == itemIndex)
                    {
                        IndexedToolStripSeparator itemBefore = m_toolStrip.Items[i] as IndexedToolStripSeparator;

                        if (itemBefore == null)
                        {
                            // Two normal items cannot have the same index
                            throw new System.ApplicationException("Trying to insert an item in the tool strip with the same index than another item!");
                        }

                        if (itemBefore.Position == ToolStripSeparatorPosition.Before)
                        {
                            // insert before the item => insert after the separator
                            m_toolStrip.Items.Insert(i + 1, itemToAdd);
                            return;
                        }
                        else
                        {
                            // insert after the item => insert before the separator
                            m_toolStrip.Items.Insert(i, itemToAdd);
                            return;
                        }
                    }
                }

                // otherwise add at the end
                m_toolStrip.Items.Add(itemToAdd);
            }
        }

        protected void RemoveItemFromToolStrip(ToolStripItem item)
        {
            m_toolStrip.Items.Remove(item);
        }

        /// <summary>
        /// Applies configuration to this instance by applying values of the given <paramref name="itemConfiguration"/> that's loaded from configuration file.
        /// </summary>
        /// <param name="itemConfiguration">The item configuration interface.</param>
        protected virtual void OnToolStripItemApplyConfiguration(TItemConfiguration itemConfiguration)
        {
        }

        protected virtual void OnToolStripItemInitialize()
        {
        }

        protected virtual void OnToolStripItemUninitialize()
        {
        }

        protected virtual void OnToolStripItemDispose()
        {
        }

        #endregion Methods
    }
}
