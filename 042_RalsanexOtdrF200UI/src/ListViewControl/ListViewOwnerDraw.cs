/*
 * A list view that paints its own cells in Details view. For each cell it fills a background
 * chosen by selection state, then draws an inset sub-item colour, a checkbox image or small image,
 * a comment marker and the trimmed text. It remembers the last selected item, so that row stays
 * highlighted after it loses selection, unless HideSelection is set. The mouse wheel moves the
 * selection one item per notch, and the Return key raises a double-click. One set of brushes,
 * format and image attributes is reused and recoloured for every cell, then released on dispose.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Otdr.F200.UI.ListViewControl 
{	
	[CLSCompliant (false)]
	public class ListViewOwnerDraw : XListView 
	{
        #region Private Vars
        private ListViewItem lastSelectedItem;
		/// <summary>
		/// Shared drawing objects are recoloured for each cell rather than created per paint. Each
		/// draw must set every property it relies on, because the previous cell's values remain.
		/// </summary>
		private readonly SolidBrush brushBackColor = new SolidBrush(SystemColors.Window);
		private readonly SolidBrush brushForeColor = new SolidBrush(SystemColors.WindowText);
		private readonly StringFormat format = new StringFormat (); 
		private ImageAttributes imageAttributes = new ImageAttributes (); 
        private object syncRoot = new object();

        #endregion

        public ListViewOwnerDraw () : base ()
		{
			// OwnerDraw must be on for the OnDrawSubItem override to paint cells; double buffering
			// avoids flicker while the cells are repainted.
			this.OwnerDraw = true;
			this.DoubleBuffered = true;
		}

		/// <summary>
		/// Releases the shared drawing objects whatever the disposing flag says, then lets the base
		/// class dispose.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			brushBackColor.Dispose ();
			brushForeColor.Dispose ();
			format.Dispose ();
			imageAttributes.Dispose ();
			base.Dispose (disposing);
		}

		protected override void OnDrawItem (DrawListViewItemEventArgs e) 
		{
			base.OnDrawItem (e);
		}

		protected override void OnDrawSubItem (DrawListViewSubItemEventArgs e) 
		{
			base.OnDrawSubItem (e);

			// Views other than Details fall back to default drawing, and the custom painting below
			// applies only to the Details layout.
			if (this.View != System.Windows.Forms.View.Details) 
			{
				e.DrawDefault = true;
				return;
			}

			// The cell stands in its item's row: Mono gives the sub-items of a cloned item the bounds of the row of the
			// item they were cloned from.
			e = new DrawListViewSubItemEventArgs (e.Graphics, new Rectangle (e.Bounds.X, e.Item.Bounds.Y, e.Bounds.Width, e.Item.Bounds.Height),
				e.Item, e.SubItem, e.ItemIndex, e.ColumnIndex, e.Header, e.ItemState);

			ListViewItem.ListViewSubItem subItem = e.SubItem;

			ListViewSubItemOwnerDraw subItemOwnerDraw = subItem as ListViewSubItemOwnerDraw;

			// Picks the row background in order. With HideSelection on and no focus, nothing is
			// highlighted. A selected item is highlighted. The remembered last selected item is
			// also highlighted and takes highlight text colour, even though it is no longer
			// selected. Anything else gets the window colour.
			bool selected = e.Item.Selected;

			if (this.HideSelection && !this.Focused) {
				selected = false;
				brushBackColor.Color = SystemColors.Window;
			}
			else if (selected) {
				brushBackColor.Color = SystemColors.Highlight;
			}
			else if (lastSelectedItem != null && lastSelectedItem == e.Item) {
				selected = true;
				brushBackColor.Color = SystemColors.Highlight;
			}
			else {
				brushBackColor.Color = SystemColors.Window;
			}

			e.Graphics.FillRectangle (brushBackColor, e.Bounds);

			// A sub-item colour other than the window colour is drawn as an inset block inside the
			// row background. For example, bounds (0,0,100,20) give an inset of (1,2,98,16): 1
			// pixel on each side and 2 pixels top and bottom.
			if (!subItem.BackColor.Equals (SystemColors.Window)) {
				brushBackColor.Color = subItem.BackColor;
				Rectangle shrinkRectangle = e.Bounds;
				Rectangle newRectangle = new Rectangle (shrinkRectangle.X + 1, e.Bounds.Y + 2, e.Bounds.Width - 2, e.Bounds.Height - 4);
				e.Graphics.FillRectangle (brushBackColor, newRectangle);
			}

			int indent = 0;

			ImageList.ImageCollection smallImages = null;
			ImageList.ImageCollection stateImages = null;
			ImageList.ImageCollection imageSet = null;

			Image image = null;
			Image stateImage = null;

			Color imageTransparentColor = Color.Transparent;

			if (e.Item.ListView.StateImageList != null) {
				stateImages = e.Item.ListView.StateImageList.Images;
				imageTransparentColor = e.Item.ListView.StateImageList.TransparentColor;
			}

			// State image 1 means checked and image 0 means unchecked. The list needs at least two
			// state images, or no checkbox is drawn.
			if (e.ColumnIndex == 0 && stateImages != null && stateImages.Count >= 2) {
				if (e.Item.Checked) {
					stateImage = stateImages[1];
				}
				else {
					stateImage = stateImages[0];
				}
			}

			if (this.CheckBoxes && e.ColumnIndex == 0 && stateImage != null) {
				imageAttributes.SetColorKey (imageTransparentColor, imageTransparentColor);
				// Centres the image vertically: a 20-pixel cell with a 16-pixel image puts it 2
				// pixels down. Text is indented by the image width only under a left-aligned
				// header.
				Rectangle checkBoxPosition = new Rectangle (e.Bounds.X, e.Bounds.Y + (e.Bounds.Height - stateImage.Height) / 2, stateImage.Width, stateImage.Height);
				if (e.Header.TextAlign == HorizontalAlignment.Left) {
					indent = stateImage.Width;
				}
				e.Graphics.DrawImage (stateImage, checkBoxPosition, 0, 0, stateImage.Width, stateImage.Height, GraphicsUnit.Pixel, imageAttributes);
			}

			// The small-image path runs only where no checkbox belongs: every column without
			// checkboxes, and columns after the first with them. A sub-item's own ImageIndex wins.
			// Column 0 falls back to the item's ImageIndex. Any index outside the image list draws
			// no image.
			if (!this.CheckBoxes || e.ColumnIndex != 0) {
				imageTransparentColor = Color.Transparent;
				if (e.Item.ListView.SmallImageList != null) {
					smallImages = e.Item.ListView.SmallImageList.Images;
					imageTransparentColor = e.Item.ListView.SmallImageList.TransparentColor;
				}

				if (subItemOwnerDraw != null && smallImages != null && subItemOwnerDraw.ImageIndex >= 0 && smallImages.Count > subItemOwnerDraw.ImageIndex) {
					image = smallImages[subItemOwnerDraw.ImageIndex];
				} else if (e.ColumnIndex == 0 && smallImages != null && e.Item.ImageIndex >= 0 && smallImages.Count > e.Item.ImageIndex) {
					image = smallImages[e.Item.ImageIndex];
				}

				if (image != null) {
					imageAttributes.SetColorKey (imageTransparentColor, imageTransparentColor);
					Rectangle imagePosition = new Rectangle (e.Bounds.X, e.Bounds.Y + (e.Bounds.Height - image.Height) / 2, image.Width, image.Height);
					if (e.Header.TextAlign == HorizontalAlignment.Left) {
						indent = image.Width;
					}
					e.Graphics.DrawImage (image, imagePosition, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
				}
			}

			// The comment marker sits at a fixed 17-pixel offset from the cell's left edge and 1
			// pixel from the top, drawn over any image. It reuses the transparent colour left by
			// the steps before, and it does not add to the text indent.
			if (subItemOwnerDraw != null && subItemOwnerDraw.HasComment) 
			{
				Image hasComment = global::Ralsanex.Otdr.F200.UI.Properties.Resources.HasComment;
                
                imageAttributes.SetColorKey(imageTransparentColor, imageTransparentColor);
				Rectangle imagePosition = new Rectangle (e.Bounds.Left + 17, e.Bounds.Top + 1, hasComment.Width, hasComment.Height);
                e.Graphics.DrawImage (hasComment, imagePosition, 0, 0, hasComment.Width, hasComment.Height, GraphicsUnit.Pixel, imageAttributes);
			}
			if (!String.IsNullOrEmpty (subItem.Text)) {
				format.LineAlignment = StringAlignment.Center;
				switch(e.Header.TextAlign) {
					case HorizontalAlignment.Left:
						format.Alignment = StringAlignment.Near;
						break;
					case HorizontalAlignment.Right:
						format.Alignment = StringAlignment.Far;
						break;
					default:
						format.Alignment = StringAlignment.Center;
						break;
				}

				// Highlighted rows, including the remembered last selection, use the highlight
				// text colour; other rows use the sub-item's own fore colour.
				if (selected) {
					brushForeColor.Color = SystemColors.HighlightText;
				} else {
					brushForeColor.Color = subItem.ForeColor;
				}

				// Text starts after the image indent and stops 1 pixel short of the right edge.
				// For example, X 0, width 100 and indent 16 give X 16 and width 83. Long text is
				// cut with an ellipsis and never wraps.
				Rectangle bounds = new Rectangle (e.Bounds.X + indent, e.Bounds.Y, e.Bounds.Width - indent - 1, e.Bounds.Height);

				format.FormatFlags = StringFormatFlags.NoWrap;
				format.Trimming = StringTrimming.EllipsisCharacter;

				e.Graphics.DrawString (subItem.Text, this.Font, brushForeColor, bounds, format);   
			}
		}

		/// <summary>
		/// Remembers the most recently selected item for highlighting. Deselection events do not
		/// clear it, so the row stays highlighted. It is dropped when HideSelection is on or the
		/// list is empty.
		/// </summary>
		protected override void OnItemSelectionChanged (ListViewItemSelectionChangedEventArgs e) 
		{
			base.OnItemSelectionChanged (e);

			if (this.HideSelection) {
				this.lastSelectedItem = null;
				return;
			}

			if (this.Items.Count == 0) {
				this.lastSelectedItem = null;
				return;
			}

			if (e.IsSelected) {
				this.lastSelectedItem = e.Item;
			}
		}

		/// <summary>
		/// Column headers keep the default look.
		/// </summary>
		protected override void OnDrawColumnHeader (DrawListViewColumnHeaderEventArgs e) 
		{
			e.DrawDefault = true;
			base.OnDrawColumnHeader (e);
		}

		protected override void OnMouseWheel (MouseEventArgs e)
		{
			if (this.Items.Count == 0 || this.SelectedIndices.Count == 0 || e.Delta == 0) 
			{
				return;
			}

			// One wheel notch reports 120, so each notch moves one item, and wheeling up (positive
			// delta) moves the selection up. Integer division drops partial notches: a delta of 60
			// gives 0 and is ignored, while -240 moves down two items. The target is then clamped
			// to the first and last items.
			int increment = e.Delta / 120 * -1;
			if (increment == 0)
			{
				return;
			}

			int sourceIndex = this.SelectedIndices[0];
			int targetIndex = sourceIndex + increment;
			if (targetIndex < 0)
			{
				targetIndex = 0;
			}
			else if (targetIndex >= this.Items.Count)
			{
				targetIndex = this.Items.Count - 1;
			}

			if (targetIndex == sourceIndex)
			{
				return;
			}

			this.Items[sourceIndex].Selected = false;
			this.Items[sourceIndex].Focused = false;
			this.Items[targetIndex].Selected = true;
			this.Items[targetIndex].Focused = true;
			this.Items[targetIndex].EnsureVisible ();

			// Marking the event handled stops the default wheel scrolling, so only the selection
			// moves.
			HandledMouseEventArgs mouseEventHandled = (HandledMouseEventArgs) e;
			mouseEventHandled.Handled = true;
		}

		protected override void OnKeyDown (KeyEventArgs e) {
			base.OnKeyDown (e);

			if (e.KeyCode == Keys.Return)
			{
				// Pressing Return raises the double-click handling with the current mouse buttons
				// and position, so keyboard users reach the same action as a double-click.
				this.OnMouseDoubleClick (new MouseEventArgs (Control.MouseButtons, 1, Control.MousePosition.X, Control.MousePosition.Y, 1));
			}
		}
	}
}
