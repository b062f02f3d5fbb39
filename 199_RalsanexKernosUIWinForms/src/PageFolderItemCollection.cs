/*
 * Item list for a PageFolder that keeps each item's ParentItem in step with membership and asks
 * the owning folder to repaint after changes. Add, Insert and both AddRange overloads set
 * ParentItem to Owner before passing the items to the base, and Remove clears it first. After a
 * clear, a removal, an insert or an add-at, the matching notification override calls PaintRequest
 * on Owner, so the button strip redraws with the new contents.
 */
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class PageFolderItemCollection : TypedCollectionBase<PageFolder, PageFolderItem>
    {
        #region Constructor(s)

        public PageFolderItemCollection(PageFolder pageFolder)
            : base(pageFolder)
        {
        }

        #endregion

        #region Member Methods

        public override int Add(PageFolderItem item)
        {
            // The parent is assigned before the base add, so the item already knows its folder
            // when base notifications run.
            item.ParentItem = Owner;

            return base.Add(item);
        }

        public override void AddRange(PageFolderItem[] items)
        {
            foreach (PageFolderItem item in items)
            {
                item.ParentItem = Owner;
            }

            base.AddRange(items);
        }

        public override void AddRange(TypedCollectionBase<PageFolder, PageFolderItem> items)
        {
            foreach (PageFolderItem item in items)
            {
                item.ParentItem = Owner;
            }

            base.AddRange(items);
        }

        public override void Insert(int index, PageFolderItem item)
        {
            item.ParentItem = Owner;

            base.Insert(index, item);
        }

        public override void Remove(PageFolderItem item)
        {
            // Clearing the parent first detaches the item even if the base removal then raises
            // notifications.
            item.ParentItem = null;

            base.Remove(item);
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();

            this.Owner.PaintRequest();
        }

        protected override void OnItemRemoved(TypedCollectionBaseItemArgs<PageFolderItem> e)
        {
            base.OnItemRemoved(e);

            this.Owner.PaintRequest();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);

            this.Owner.PaintRequest();
        }

        protected override void OnItemAddedAt(TypedCollectionBaseItemArgs<PageFolderItem> e)
        {
            base.OnItemAddedAt(e);

            this.Owner.PaintRequest();
        }

        #endregion
    }
}
