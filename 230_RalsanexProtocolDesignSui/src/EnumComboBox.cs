using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation.UI;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Combo box of enum values shown under their translated names (key: prefix + "." + value name); the
	/// selection is read and set as the enum value. Owner-drawn items are ListItemHeight high and trimmed
	/// with TextTrimMode.
	/// </summary>
	public class EnumComboBox : ComboBox
	{
		private SettingElement m_settingElement = null;
		private int m_listItemHeight = 28;
		private StringTrimming m_textTrimMode = StringTrimming.None;
		private bool m_noEvent = false;

		public SettingElement SettingElement
		{
			get { return m_settingElement; }
			set { m_settingElement = value; }
		}

		public int ListItemHeight
		{
			get { return m_listItemHeight; }
			set { m_listItemHeight = value; }
		}

		public StringTrimming TextTrimMode
		{
			get { return m_textTrimMode; }
			set { m_textTrimMode = value; }
		}

		/// <summary>Selects an index without raising SelectedIndexChanged.</summary>
		public int SelectedIndexNoEvent
		{
			get { return SelectedIndex; }
			set
			{
				m_noEvent = true;
				try { SelectedIndex = value; }
				finally { m_noEvent = false; }
			}
		}

		/// <summary>The enum value of the selected item, null when nothing is selected.</summary>
		public object SelectedEnumValue
		{
			get
			{
				ComboBoxItem item = SelectedItem as ComboBoxItem;
				return item == null ? null : item.Value;
			}
			set
			{
				for (int i = 0; i < Items.Count; i++)
				{
					ComboBoxItem item = Items[i] as ComboBoxItem;
					if (item != null && item.Value.Equals(value))
					{
						SelectedIndexNoEvent = i;
						return;
					}
				}
				SelectedIndexNoEvent = -1;
			}
		}

		/// <summary>
		/// Replaces the items by the values of the list, each converted to enumType and shown under the
		/// translation of prefix + "." + its name.
		/// </summary>
		public void FillFromList(ArrayList values, Type enumType, Translator translator, string prefix)
		{
			BeginUpdate();
			Items.Clear();
			foreach (object value in values)
			{
				object enumValue = Enum.ToObject(enumType, value);
				string name = Enum.GetName(enumType, enumValue);
				string text = translator != null ? translator.GetString(prefix + "." + name) : name;
				Items.Add(new ComboBoxItem(text, enumValue));
			}
			EndUpdate();
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (!m_noEvent)
			{
				base.OnSelectedIndexChanged(e);
			}
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			e.ItemHeight = m_listItemHeight;
			base.OnMeasureItem(e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				using (StringFormat format = new StringFormat())
				using (Brush brush = new SolidBrush(e.ForeColor))
				{
					format.Trimming = m_textTrimMode;
					format.LineAlignment = StringAlignment.Center;
					format.FormatFlags = StringFormatFlags.NoWrap;
					e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, brush, e.Bounds, format);
				}
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}
