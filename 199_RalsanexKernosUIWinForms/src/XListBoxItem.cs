using System;
using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms {
	/// <summary>
	/// an item within an XListBox
	/// </summary>
	public class XListBoxItem {

		public XListBoxItem() {}
		/// <summary>
		/// the background color of the item
		/// </summary>
		private Color _backColor = SystemColors.Window;
		/// <summary>
		/// flag if item is enabled
		/// </summary>
		private bool _enabled = true;
		/// <summary>
		/// the foreground color of the item
		/// </summary>
		private Color _foreColor = RalsanexColors.NormalText;
		/// <summary>
		/// flag if item is checked
		/// </summary>
		private bool _checked;
		/// <summary>
		/// image to show next to item
		/// </summary>
		private Bitmap _statusImage;
		/// <summary>
		/// image to show next to item
		/// </summary>
		private Bitmap _disabledStatusImage;
		/// <summary>
		/// flag if item is selected
		/// </summary>
		private bool _selected;
		/// <summary>
		/// the text of the item
		/// </summary>
		private string _text;
		/// <summary>
		/// tag object stored with item
		/// </summary>
		private Object _tag;

		/// <summary>
		/// event raised when changed so repaint can occur
		/// </summary>
		public event EventHandler ItemChanged;

		/// <summary>
		/// event raised when checked so owner listbox can
		/// unselect any others
		/// </summary>
		public event EventHandler ItemChecked;
		
		/// <summary>
		/// Raised on every property change, including Checked and Selected, so a host can repaint
		/// after any edit.
		/// </summary>
		protected virtual void OnItemChanged(EventArgs e)
		{
			EventHandler eh = ItemChanged;
			if (eh != null)
				eh(this,e);
		}

		/// <summary>
		/// Raised only from the Checked setter, before ItemChanged, so the owner can react to the
		/// tick before the repaint request.
		/// </summary>
		protected virtual void OnItemChecked(EventArgs e)
		{
			EventHandler eh = ItemChecked;
			if (eh != null)
				eh(this,e);
		}

		/// <summary>
		/// May return null when Text was never set.
		/// </summary>
		public override string ToString()
		{
			return _text;
		}
  
		/// <summary>
		/// the background color of the item
		/// </summary>
		public Color BackColor {
			get {
				return _backColor;
			}
			set {
				_backColor = value;
				OnItemChanged (EventArgs.Empty);
			}
		}

		/// <summary>
		/// flag if item is checked
		/// </summary>
		public bool Checked {
			get {
				return _checked;
			}
			// Fires both events even when the value does not change, so setting true twice
			// notifies twice.
			set {
				_checked = value;
				OnItemChecked (EventArgs.Empty);
				OnItemChanged (EventArgs.Empty);
			}
		}

		/// <summary>
		/// flag if item is enabled
		/// </summary>
		public bool Enabled {
			get {
				return _enabled;
			}
			set {
				_enabled = value;
				OnItemChanged (EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// the foreground color of the item
		/// </summary>
		public Color ForeColor {
			get {
				return _foreColor;
			}
			set {
				_foreColor = value;
				OnItemChanged (EventArgs.Empty);
			}
		}
 
		/// <summary>
		/// image to show next to item
		/// </summary>
		public Bitmap StatusImage {
			get {
				return _statusImage;
			}
			// The previous bitmap is disposed before the new one is stored, so the item owns its
			// image; assigning the same bitmap again disposes it and keeps a disposed reference.
			set {
				if (_statusImage != null) _statusImage.Dispose();
				_statusImage = value;
				OnItemChanged (EventArgs.Empty);
			}
		}
		/// <summary>
		/// image to show next to item
		/// </summary>
		public Bitmap DisabledStatusImage {
			get {
				return _disabledStatusImage;
			}
			// Owns its bitmap in the same way as StatusImage: the old one is disposed on replace.
			set {
				if (_disabledStatusImage != null) _disabledStatusImage.Dispose();
				_disabledStatusImage = value;
				OnItemChanged (EventArgs.Empty);
			}
		}

		/// <summary>
		/// flag if item is selected
		/// </summary>
		internal bool Selected {
			// Internal so only the owning list can mark selection; each change still raises
			// ItemChanged.
			get {
				return _selected;
			}
			set {
				_selected = value;
				OnItemChanged (EventArgs.Empty);
			}
		}

		/// <summary>
		/// tag object stored with item
		/// </summary>
		public Object Tag {
			get {
				return _tag;
			}
			set {
				_tag = value;
				OnItemChanged (EventArgs.Empty);
			}
		}

		/// <summary>
		/// the text of the item
		/// </summary>
		public string Text {
			get {
				return _text;
			}
			set {
				// Null is accepted and makes ToString return null.
				_text = value;
				OnItemChanged (EventArgs.Empty);
			}
		     
		}
	}
}
