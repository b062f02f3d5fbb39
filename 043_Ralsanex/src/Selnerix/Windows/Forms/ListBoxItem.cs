using System;
using System.Drawing;

namespace Ralsanex.Kernos.Windows.Forms
{
	/// <summary>
	/// This class is used to hold objects in the adv listbox
	/// </summary>
	public class ListBoxItem
	{
		/// <summary>
		/// Every setter below raises ItemChanged after storing the value, even when the value is
		/// unchanged, so handlers must tolerate repeated notifications.
		/// </summary>
		bool enabled = true;
		Color foreColor = System.Drawing.SystemColors.WindowText;
		Color backColor = System.Drawing.SystemColors.Window;
		Icon icon;
		string text;
		bool checked_;
		bool selected = false;
		object tag;

		/// <summary>
		/// Handlers run synchronously on the thread that sets the property. An exception from a
		/// handler leaves the new value stored and escapes from the setter.
		/// </summary>
		EventHandler itemChanged;

		public event EventHandler ItemChanged
		{
			add { itemChanged += value; }
			remove { itemChanged -= value; }
		}

		EventHandler itemChecked;

		public event EventHandler ItemChecked
		{
			add { itemChecked += value; }
			remove { itemChecked -= value; }
		}

		public ListBoxItem()
		{
		}
			
		#region Properties

		/// <summary>
		/// Changes the icon on the far left of the item
		/// </summary>
		public Icon Icon
		{
			get { return icon; }
			set 
			{ 
				icon = value; 
				OnItemChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Item can be selected if true.
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set 
			{ 
				enabled = value; 
				OnItemChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The text to display for the item
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set 
			{ 
				this.text = value;
				OnItemChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Changes the color of the text
		/// </summary>
		public Color ForeColor
		{
			get { return this.foreColor; }
			set 
			{
				this.foreColor = value; 
				OnItemChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Changes the backgroun color of the item
		/// </summary>
		public Color BackColor
		{
			get { return this.backColor; }
			set 
			{ 
				this.backColor = value;
				OnItemChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Check the item
		/// </summary>
		public bool Checked
		{
			get 
			{
				return checked_;
			}
			set
			{
				this.checked_ = value;
				// ItemChecked fires before ItemChanged. If an ItemChecked handler throws,
				// ItemChanged is not raised.
				this.OnItemChecked(EventArgs.Empty);
				OnItemChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Show the item is selected
		/// </summary>
		internal bool Selected
		{
			get 
			{
				return this.selected;
			}
			set
			{
				// Only code in this assembly can set this, and it raises ItemChanged like the
				// public properties.
				this.selected = value;
				OnItemChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The tag for the ListBoxItem
		/// </summary>
		public object Tag
		{
			get 
			{
				return tag;
			}
			set
			{
				tag = value;
				OnItemChanged(EventArgs.Empty);
			}
		}

		#endregion

		/// <summary>
		/// Returns the text of the item
		/// </summary>
		/// <returns></returns>
		new public string ToString()
		{
			// This hides Object.ToString rather than overriding it. Only calls made through a
			// ListBoxItem-typed reference return the text; calls through object or string
			// formatting reach the default.
			return text;
		}

		protected virtual void OnItemChanged(EventArgs e)
		{
			if (itemChanged != null) 
			{
				itemChanged(this, e);
			}
		}

		protected virtual void OnItemChecked(EventArgs e)
		{
			if (itemChecked != null) 
			{
				itemChecked(this, e);
			}
		}
	}
}
