/*
 * Keeps an item's sub items in step with design-time edits. Initialize caches the item and
 * subscribes to ComponentRemoving. When a sub item is deleted, it is taken out of the item's
 * collection. When the item itself is deleted, all its sub items are removed and destroyed.
 * Dispose unsubscribes.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal class XAlarmListViewItemDesigner : ComponentDesigner
    {
        private XAlarmListViewItem m_xAlarmListViewItemComponent;
        
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            m_xAlarmListViewItemComponent = (XAlarmListViewItem)component;

            ISelectionService selectionService = (ISelectionService)this.GetService(typeof(ISelectionService));
            IComponentChangeService changeService = (IComponentChangeService)this.GetService(
                typeof(IComponentChangeService));
            // Every component removal in the designer reaches this handler, so it filters by
            // component below.
            changeService.ComponentRemoving += new ComponentEventHandler(OnComponentRemoving);
        }

        public override ICollection AssociatedComponents
        {
            get
            {
                // Lets the designer treat the sub items as belonging to the item.
                return m_xAlarmListViewItemComponent.SubItems;
            }
        }

        #region Event Handling

        private void OnComponentRemoving(
        object sender, ComponentEventArgs e)
        {
            IComponentChangeService changeService = (IComponentChangeService)base.GetService(
                typeof(IComponentChangeService));
            if (e.Component is XAlarmListViewSubItem)
            {
                XAlarmListViewSubItem xAlarmListViewSubItem = (XAlarmListViewSubItem)e.Component;
                if (m_xAlarmListViewItemComponent.SubItems.Contains(xAlarmListViewSubItem))
                {
                    // The collection edit is bracketed by changing and changed notifications so
                    // the designer records it as a change to the item.
                    changeService.OnComponentChanging(m_xAlarmListViewItemComponent, null);
                    m_xAlarmListViewItemComponent.SubItems.Remove(xAlarmListViewSubItem);
                    changeService.OnComponentChanged(m_xAlarmListViewItemComponent, null, null, null);
                    // A removed sub item cannot also be the item, so the second check is skipped.
                    return;
                }
            }
            if (e.Component == m_xAlarmListViewItemComponent)
            {
                IDesignerHost host = (IDesignerHost)this.GetService(
                    typeof(IDesignerHost));
                // Walks from the last index down, so removing an entry never shifts the indices
                // still to be visited.
                for (int i = m_xAlarmListViewItemComponent.SubItems.Count - 1; i >= 0; i--)
                {
                    changeService.OnComponentChanging(m_xAlarmListViewItemComponent, null);
                    XAlarmListViewSubItem xAlarmListViewSubItem = m_xAlarmListViewItemComponent.SubItems[i];
                    m_xAlarmListViewItemComponent.SubItems.Remove(xAlarmListViewSubItem);
                    // Destroying the component also removes it from the design surface, so no sub
                    // item outlives its item.
                    host.DestroyComponent(xAlarmListViewSubItem);
                    changeService.OnComponentChanged(m_xAlarmListViewItemComponent, null, null, null);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            ISelectionService selService = (ISelectionService)this.GetService(typeof(ISelectionService));
            IComponentChangeService changeSvc = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
            // A new delegate with the same target and method matches the one added in Initialize,
            // so the unsubscribe takes effect.
            changeSvc.ComponentRemoving -= new ComponentEventHandler(OnComponentRemoving);
            base.Dispose(disposing);
        }

        #endregion

    }
}
