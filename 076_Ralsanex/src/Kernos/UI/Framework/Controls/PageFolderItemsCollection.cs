/*
 * Keeps each item in a page folder's collection pointed at the folder as its paint provider, and
 * asks the folder to repaint when the contents change. Add, both AddRange overloads and Insert set
 * each item's PaintProvider to Owner before passing it to the base collection, while Remove clears
 * it. The overridden change hooks run the base logic first and then call PaintRequest on Owner, so
 * the owner must implement IPageFolderPaintProvider or the cast throws InvalidCastException.
 */
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Kernos.UI.Framework.Controls {
	public class PageFolderItemsCollection : TypedCollectionBase<IPageFolder, IPageFolderItem> {
		public PageFolderItemsCollection(IPageFolder pageFolder)
			: base(pageFolder) {
		}
		public override int Add(IPageFolderItem item) {
			item.PaintProvider = Owner;
			return base.Add(item);
		}
		public override void AddRange(IPageFolderItem[] items) {
			foreach (IPageFolderItem i in items) {
				i.PaintProvider = Owner;
			}
			base.AddRange(items);
		}
		public override void AddRange(TypedCollectionBase<IPageFolder, IPageFolderItem> items) {
			foreach (IPageFolderItem i in items) {
				i.PaintProvider = Owner;
			}
			base.AddRange(items);
		}
		public override void Insert(int index, IPageFolderItem item) {
			item.PaintProvider = Owner;
			base.Insert(index, item);
		}
		public override void Remove(IPageFolderItem item) {
			// Cleared before the base removal so a removed item no longer refers to this folder
			// for painting.
			item.PaintProvider = null;
			base.Remove(item);
		}
		protected override void OnClearComplete() {
			base.OnClearComplete();
			((IPageFolderPaintProvider)this.Owner).PaintRequest();
		}
		protected override void OnItemRemoved(TypedCollectionBaseItemArgs<IPageFolderItem> e) {
			base.OnItemRemoved(e);
			((IPageFolderPaintProvider)this.Owner).PaintRequest();
		}
		protected override void OnInsertComplete(int index, object value) {
			base.OnInsertComplete(index, value);
			((IPageFolderPaintProvider)this.Owner).PaintRequest();
		}
		protected override void OnItemAddedAt(TypedCollectionBaseItemArgs<IPageFolderItem> e) {
			base.OnItemAddedAt(e);
			((IPageFolderPaintProvider)this.Owner).PaintRequest();
		}
	}
}
