/*
 * Design-time designer for XAlarmListView. It adds a verb that creates sited items, reports the
 * items as associated components, and keeps the Items collection in step when items or the whole
 * control are removed on the design surface. Initialize has to run first, because it caches the
 * control and subscribes OnComponentRemoving, which Dispose later unsubscribes. Every change to
 * Items is wrapped in OnComponentChanging and OnComponentChanged so the designer records it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Ralsanex.Selnerix.Windows.Controls
{
    /// <summary>
    /// XAlarmListView DesignTime Editor.
    /// </summary>
    class XAlarmListViewDesigner : ControlDesigner
    {
        /// <devdoc>
        ///     Reference to the Header we are designing.
        /// </devdoc>
        private XAlarmListView m_xAlarmListViewControl;

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // Throws InvalidCastException if the designer is attached to another component type.
            m_xAlarmListViewControl = (XAlarmListView)component;

            ISelectionService selectionService = (ISelectionService)this.GetService(typeof(ISelectionService));
            IComponentChangeService changeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
            changeService.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                DesignerVerbCollection designerVerbCollection = new DesignerVerbCollection();
                // A new collection is built on each read; the verb runs OnAddButton.
                designerVerbCollection.Add(new DesignerVerb("&Add XAlarmListViewItem", new EventHandler(this.OnAddButton)));
                return designerVerbCollection;
            }
        }

        protected override void Dispose(bool disposing)
        {
            ISelectionService selectionService = (ISelectionService)this.GetService(typeof(ISelectionService));
            IComponentChangeService changeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
            changeService.ComponentRemoving -= new ComponentEventHandler(this.OnComponentRemoving);


            base.Dispose(disposing);
        }

        public override System.Collections.ICollection AssociatedComponents
        {
            get
            {
                // Reporting the items here lets the designer copy or delete them together with the
                // control.
                return m_xAlarmListViewControl.Items;
            }
        }

        void OnComponentRemoving(object sender, ComponentEventArgs e)
        {

            IComponentChangeService changeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));

            if (e.Component is XAlarmListViewItem)
            {
                XAlarmListViewItem item = (XAlarmListViewItem)e.Component;

                // Items that are not in this control's collection are ignored.
                if (m_xAlarmListViewControl.Items.Contains(item))
                {
                    changeService.OnComponentChanging(m_xAlarmListViewControl, null);
                    m_xAlarmListViewControl.Items.Remove(item);
                    changeService.OnComponentChanged(m_xAlarmListViewControl, null, null, null);
                }
            }
            else if (e.Component == m_xAlarmListViewControl)
            {
                IDesignerHost host = (IDesignerHost)this.GetService(typeof(IDesignerHost));

                // Walks backward because each Remove shifts the later items down. Removing before
                // DestroyComponent means the nested ComponentRemoving raised for the item finds it
                // already gone and does nothing more.
                for (int i = m_xAlarmListViewControl.Items.Count - 1; i >= 0; i--)
                {
                    changeService.OnComponentChanging(m_xAlarmListViewControl, null);
                    XAlarmListViewItem item = m_xAlarmListViewControl.Items[i];
                    m_xAlarmListViewControl.Items.Remove(item);
                    host.DestroyComponent(item);
                    changeService.OnComponentChanged(m_xAlarmListViewControl, null, null, null);
                }
            }
        }

        private void OnAddButton(Object sender, EventArgs e)
        {

            XAlarmListViewItem newItem;

            IDesignerHost Host = (IDesignerHost)this.GetService(typeof(IDesignerHost));
            // The transaction groups item creation, insertion and sub-item creation into one
            // designer action.
            DesignerTransaction t = Host.CreateTransaction("Add Button");
            // Created through the host so the item is sited and persisted by the designer.
            newItem = (XAlarmListViewItem)Host.CreateComponent(typeof(XAlarmListViewItem));

            IComponentChangeService changeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
            changeService.OnComponentChanging(m_xAlarmListViewControl, null);
            m_xAlarmListViewControl.Items.Add(newItem);

            if (m_xAlarmListViewControl.Columns != null && m_xAlarmListViewControl.Columns.Count > 1)
            {
                // Adds one sub-item fewer than the column count, so four columns give three
                // sub-items; with one column or none, only the item is added.
                for (int i = 0; i < m_xAlarmListViewControl.Columns.Count - 1; i++)
                {
                    newItem.SubItems.Add((XAlarmListViewSubItem)Host.CreateComponent(typeof(XAlarmListViewSubItem)));
                }
            }
            changeService.OnComponentChanged(m_xAlarmListViewControl, null, null, null);
            t.Commit();


        }

    }
}
