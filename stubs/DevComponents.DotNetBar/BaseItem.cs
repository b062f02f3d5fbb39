// Stand-in for DevComponents DotNetBar (not served): the item model. An item (button, check box, label, container,
// hosted control, combo box) lives in the Items/SubItems of a bar, ribbon bar or item panel; the container shows each
// visible item as a plain Windows Forms control made by the item (View), and rebuilds it when the items change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public partial class BaseItem : Component
    {
        private string text = "";
        private bool visible = true;
        private bool enabled = true;
        private Control view;

        public BaseItem() { SubItems = new SubItemsCollection(this); }

        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public string GlobalName { get; set; }
        public string Tooltip { get; set; }
        public bool BeginGroup { get; set; }
        public bool Stretch { get; set; }
        public bool AutoCollapseOnClick { get; set; } = true;
        public bool CanCustomize { get; set; } = true;
        public string Category { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public BaseItem Parent { get; internal set; }
        public SubItemsCollection SubItems { get; }
        public Control ContainerControl { get; internal set; }
        public Command Command { get; set; }

        public virtual string Text
        {
            get => text;
            set { text = value ?? ""; if (view != null) UpdateView(view); }
        }
        public bool Visible
        {
            get => visible;
            set { if (visible == value) return; visible = value; if (Parent is IItemHost container) container.RefreshItems(); else Owner?.RefreshItems(); }
        }
        public bool Enabled
        {
            get => enabled;
            set { enabled = value; if (view != null) view.Enabled = value; }
        }
        public bool Displayed => visible && view != null && view.Visible;

        public event EventHandler Click;
        public event EventHandler TextChanged;
        public event EventHandler VisibleChanged;

        /// <summary>The container control that shows this item (set when it is laid out).</summary>
        internal IItemHost Owner
        {
            get
            {
                for (BaseItem i = this; i != null; i = i.Parent) if (i.host != null) return i.host;
                return null;
            }
        }
        internal IItemHost host;

        /// <summary>The control that shows the item, made once.</summary>
        internal Control View
        {
            get
            {
                if (view == null)
                {
                    view = CreateView();
                    view.Enabled = enabled;
                    view.Tag = this;
                    UpdateView(view);
                }
                return view;
            }
        }

        internal void ResetView() { view = null; }
        protected virtual Control CreateView() => new Label { AutoSize = true };
        protected virtual void UpdateView(Control control) { control.Text = text; }

        public virtual void RaiseClick() { OnClick(EventArgs.Empty); }
        protected virtual void OnClick(EventArgs e) { Click?.Invoke(this, e); if (Command != null) Command.Execute(this); }
        public void PerformClick() => RaiseClick();
        public void Refresh() { if (view != null) UpdateView(view); }
        public void Invalidate() { Refresh(); }
        public virtual BaseItem Copy() => (BaseItem)MemberwiseClone();

        protected override void Dispose(bool disposing)
        {
            if (disposing && view != null) { view.Dispose(); view = null; }
            base.Dispose(disposing);
        }
    }

    /// <summary>What shows a list of items: a bar, ribbon bar, item panel or item container.</summary>
    internal interface IItemHost
    {
        void RefreshItems();
    }

    public partial class SubItemsCollection : CollectionBase
    {
        private readonly BaseItem parentItem;
        internal IItemHost Host { get; set; }

        internal SubItemsCollection(BaseItem parent) { parentItem = parent; }

        public BaseItem this[int index] => (BaseItem)List[index];
        public BaseItem this[string name]
        {
            get { foreach (BaseItem i in List) if (i.Name == name) return i; return null; }
        }

        public int Add(BaseItem item) { return List.Add(item); }
        public void AddRange(BaseItem[] items) { foreach (var i in items) Add(i); }
        public void Insert(int index, BaseItem item) { List.Insert(index, item); }
        public void Remove(BaseItem item) { if (List.Contains(item)) List.Remove(item); }
        public void Remove(string name) { var i = this[name]; if (i != null) Remove(i); }
        public bool Contains(BaseItem item) => List.Contains(item);
        public bool Contains(string name) => this[name] != null;
        public int IndexOf(BaseItem item) => List.IndexOf(item);
        public int IndexOf(string name) { var i = this[name]; return i == null ? -1 : List.IndexOf(i); }

        protected override void OnInsertComplete(int index, object value)
        {
            ((BaseItem)value).Parent = parentItem;
            Changed();
        }
        protected override void OnRemoveComplete(int index, object value)
        {
            ((BaseItem)value).Parent = null;
            Changed();
        }
        protected override void OnClearComplete() => Changed();

        private void Changed()
        {
            (Host ?? parentItem?.Owner)?.RefreshItems();
        }
    }
}
