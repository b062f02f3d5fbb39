/*
 * Renders a ListBox's items itself at a fixed 28-pixel row height. It draws each row's background,
 * text and focus rectangle from the item's state, trimming the text with TextTrimMode.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	public class XListBox : ListBox
	{
		public XListBox ()
		{
			InitializeComponent();
			SetStyle( ControlStyles.ResizeRedraw, true );
			ItemHeight = 28;
			// The base property is set directly because this class's DrawMode setter ignores every
			// value.
			base.DrawMode = DrawMode.OwnerDrawFixed;
		}

		[System.ComponentModel.Description("Gets or sets the trimming mode of the items displayed in the list.")]
		[System.ComponentModel.Category("Appearance")]
		public StringTrimming TextTrimMode {
			get {
				return m_textTrimMode;
			}
			set {
				if (m_textTrimMode != value) {
					m_textTrimMode = value;
					Invalidate();
				}
			}
		}
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#region Overrides
		[System.ComponentModel.Browsable(false)]
		public override DrawMode DrawMode {
			// The getter always reports OwnerDrawFixed and the setter discards input, so neither
			// callers nor the designer can turn off owner drawing.
			get { return DrawMode.OwnerDrawFixed; }
			set {}
		}

		#endregion

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#region Overridden

		protected override void OnDrawItem (DrawItemEventArgs e)
		{
			var bColor = BackColor;
			var fColor = ForeColor;
			var drawFocus = false;
			var drawBorder = false;

			// The focus rectangle is drawn only when the item has focus and NoFocusRect is absent.
			if( (e.State & DrawItemState.NoFocusRect) != DrawItemState.NoFocusRect ) {
				drawFocus = true;
			}
			if( (e.State & DrawItemState.Focus) == DrawItemState.Focus ) {
				drawBorder = true;
			}
			if( (e.State & DrawItemState.Selected) == DrawItemState.Selected ) {
				bColor = SystemColors.Highlight;
				fColor = SystemColors.HighlightText;
			}
			// This test comes after the selection test, so on a selected, disabled item the gray
			// text colour wins over HighlightText.
			if( (e.State & DrawItemState.Disabled) == DrawItemState.Disabled ) {
				fColor = SystemColors.GrayText;
			}
			using (var bBrush = new SolidBrush(bColor)) e.Graphics.FillRectangle (bBrush, e.Bounds);

			var sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Center;
			sf.Alignment = StringAlignment.Near;
			sf.Trimming = m_textTrimMode;
			sf.FormatFlags = StringFormatFlags.NoWrap;

			// Index can be -1, for example when the list has no items; in design mode the
			// control's Name is then drawn in gray instead.
			if (e.Index >= 0 && Items.Count > e.Index) {
				using (var fBrush = new SolidBrush(fColor)) e.Graphics.DrawString (Items[e.Index].ToString(), Font, fBrush, e.Bounds, sf );
			}
			else if (DesignMode) {
				using (var gBrush = new SolidBrush(SystemColors.GrayText)) e.Graphics.DrawString (Name, Font, gBrush, e.Bounds, sf);
			}
			sf.Dispose();

			if (drawBorder) {
				if (drawFocus) {
					ControlPaint.DrawFocusRectangle (e.Graphics, e.Bounds, ForeColor, bColor);
				}
			}
		}

		#endregion

		StringTrimming m_textTrimMode = StringTrimming.EllipsisCharacter;
		private System.ComponentModel.Container components = null;
	}
}
