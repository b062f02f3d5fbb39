/*
 * Hosts one labelled property editor whose visible input is chosen by PropertyControlType: a
 * drop-down list, a check box, a text box with an input dialog, an on/off LED button or a
 * separator. InitializeComponent builds all five inputs and the label at fixed positions inside a
 * 140 by 44 control, and the type setter then shows one of them. The check box, separator and
 * string edit box copy the label's text at the moment the type is set, so the label text has to be
 * set before the type is switched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Controls.Win;
using Ralsanex.Kernos.UI.VirtualKeyboard;

namespace Ralsanex.Protocol.Design.Sui
{
	public class TestPropertyGridControl : TestView
	{
		public enum PROPERTY_CONTROL_TYPE
		{
			COMBOBOX,
			CHECKBOX,
			EDITBOX_STRING,
			EDITBOX_NUMERIC,
			BUTTON_ON_OFF,
			SEPERATOR,
		};

		private PROPERTY_CONTROL_TYPE m_propertyControlType = PROPERTY_CONTROL_TYPE.COMBOBOX;

		private System.Windows.Forms.CheckBox	m_checkBox;
		private InputDialogTextBox m_textBox;
		private System.Windows.Forms.Label m_Label = null;
		protected XComboBox m_ComboBox = null;
		private XLedButton m_btnOnOff;
		protected XSeparator m_separator;

		public TestPropertyGridControl()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
			// Runs after InitializeComponent because the setter dereferences every child control;
			// it is needed even though the field already holds COMBOBOX, since only the setter
			// applies visibility.
			this.PropertyControlType = PROPERTY_CONTROL_TYPE.COMBOBOX;
		}

		public PROPERTY_CONTROL_TYPE PropertyControlType
		{
			get
			{
				return m_propertyControlType;
			}
			set
			{
				m_propertyControlType = value;

				// The label is not part of this reset; each case below sets its visibility itself.
				this.m_ComboBox.Visible = false;
				this.m_checkBox.Visible = false;
				this.m_textBox.Visible  = false;
				this.m_btnOnOff.Visible = false;
				this.m_separator.Visible = false;

				switch ( m_propertyControlType )
				{
					case PROPERTY_CONTROL_TYPE.COMBOBOX:
						m_ComboBox.Visible = true;
						m_Label.Visible    = true;
						break;
					case PROPERTY_CONTROL_TYPE.CHECKBOX:
						m_checkBox.Visible = true;
						m_Label.Visible    = false;

						m_checkBox.Text = m_Label.Text;

						break;
					case PROPERTY_CONTROL_TYPE.EDITBOX_NUMERIC:
						m_textBox.Visible  = true;
						m_Label.Visible    = true;
						break;
					case PROPERTY_CONTROL_TYPE.EDITBOX_STRING:
						m_textBox.Visible  = true;
						
						// Clears any mask and caps input at 8 characters, replacing the 256 set in
						// InitializeComponent.
						m_textBox.MaskString = null;
						m_textBox.MaxCharCount = 8;
						m_textBox.EditLabel = m_Label.Text;
						m_textBox.InputDialogTitle = m_Label.Text;
						m_textBox.KeyboardType = KeyboardType.FullKeyboard;
						
						this.m_Label.Visible = true;

						// Assigned, not added, so switching to this type again replaces the
						// callback rather than stacking it.
						m_textBox.ValidationMethod = new ValidateFromExternalSourceCallback( EditBox_Changed );

						break;
					case PROPERTY_CONTROL_TYPE.BUTTON_ON_OFF:
						m_btnOnOff.Visible  = true;
						m_Label.Visible     = false;
						break;
					case PROPERTY_CONTROL_TYPE.SEPERATOR:
						m_separator.Visible = true;
						m_Label.Visible     = false;

						this.m_separator.Text = m_Label.Text;

						break;
				}


			}
		}
		
		public Label Label
		{
			get
			{
				return m_Label;
			}
			set
			{
				m_Label = value;
			}
		}

		public XLedButton OnOffButton
		{
			get
			{
				return m_btnOnOff;
			}
			set
			{
				m_btnOnOff = value;
			}
		}

		public XComboBox ComboBox
		{
			get
			{
				return m_ComboBox;
			}
			set
			{
				m_ComboBox = value;
			}
		}

		public InputDialogTextBox TextBox
		{
			get
			{
				return m_textBox;
			}
			set
			{
				m_textBox = value;
			}
		}

		public CheckBox CheckBox
		{
			get
			{
				return m_checkBox;
			}
			set
			{
				m_checkBox = value;
			}
		}

		public override void InitializeComponent()
		{
			this.m_Label = new System.Windows.Forms.Label();
			this.m_ComboBox = new XComboBox();
			this.m_checkBox = new System.Windows.Forms.CheckBox();
			this.m_textBox = new InputDialogTextBox();
			this.m_btnOnOff = new XLedButton();
			this.m_separator = new XSeparator();
			this.SuspendLayout();
			// 
			// m_ComboBox
			// 
			this.m_ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.m_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboBox.DropDownWidth = 137;
			this.m_ComboBox.ItemHeight = 15;
			this.m_ComboBox.ListItemHeight = 28;

			this.m_ComboBox.Location = new System.Drawing.Point(0, 20);
			this.m_ComboBox.Name = "m_ComboBox";
			this.m_ComboBox.SelectedIndexNoEvent = -1;
			this.m_ComboBox.Size = new System.Drawing.Size(137, 22);
			this.m_ComboBox.Sorted = true;
			this.m_ComboBox.TabIndex = 0;
			this.m_ComboBox.TextTrimMode = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// m_Label
			// 
			this.m_Label.Location = new System.Drawing.Point(0, 4);
			this.m_Label.Name = "m_Label";
			this.m_Label.Size = new System.Drawing.Size(137, 16);
			this.m_Label.TabIndex = 1;
			this.m_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_checkBox
			// 
			this.m_checkBox.Location = new System.Drawing.Point(0, 23);
			this.m_checkBox.Name = "m_checkBox";
			this.m_checkBox.Size = new System.Drawing.Size(128, 16);
			this.m_checkBox.TabIndex = 2;
			this.m_checkBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// m_textBox
			// 
			this.m_textBox.EditLabel = "";
			this.m_textBox.KeyboardType = Ralsanex.Kernos.UI.VirtualKeyboard.KeyboardType.FullKeyboard;
			this.m_textBox.Location = new System.Drawing.Point(0, 20);
			this.m_textBox.MaskFormat = "0.00E-00";
			this.m_textBox.MaskString = "";
			this.m_textBox.MaxCharCount = 256;
			this.m_textBox.MaxLength = 32000;
			this.m_textBox.MaxValue = null;
			this.m_textBox.MinCharCount = 0;
			this.m_textBox.MinValue = null;
			this.m_textBox.Name = "m_textBox";
			this.m_textBox.SettingElement = null;
			this.m_textBox.Size = new System.Drawing.Size(137, 20);
			this.m_textBox.TabIndex = 3;
			this.m_textBox.Text = "";
			this.m_textBox.ValidationMethod = null;
			this.m_textBox.WordWrap = false;
			// 
			// m_btnOnOff
			// 
			this.m_btnOnOff.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnOnOff.LedAutoOnOff = true;
			this.m_btnOnOff.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
			this.m_btnOnOff.LedOffColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.m_btnOnOff.LedOnColor = System.Drawing.Color.Lime;
			this.m_btnOnOff.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
			this.m_btnOnOff.LedShape = Ralsanex.Selnerix.UI.Controls.Win.XLedShape.LedElliptical;
			this.m_btnOnOff.LedSize = new System.Drawing.Size(16, 16);

			this.m_btnOnOff.Location = new System.Drawing.Point(26, 8);
			this.m_btnOnOff.Name = "m_btnOnOff";
			this.m_btnOnOff.Size = new System.Drawing.Size(88, 32);
			this.m_btnOnOff.TabIndex = 4;
			this.m_btnOnOff.Text = "On/Off";
			this.m_btnOnOff.TextMargins = new System.Drawing.Printing.Margins(0, 10, 0, 0);

			// 
			// m_separator
			// 
			this.m_separator.Location = new System.Drawing.Point(-1, 26);
			this.m_separator.Name = "m_separator";
			this.m_separator.PlainLineColor = System.Drawing.SystemColors.ControlDarkDark;
			this.m_separator.Size = new System.Drawing.Size(142, 16);
			this.m_separator.TabIndex = 33;
			this.m_separator.Text = "Separator";

			// 
			// TestPropertyGridControl
			// 
			this.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			this.Controls.Add(this.m_separator);
			this.Controls.Add( this.m_btnOnOff );
			this.Controls.Add( this.m_textBox );
			this.Controls.Add( this.m_checkBox );
			this.Controls.Add( this.m_Label );
			this.Controls.Add( this.m_ComboBox );
			this.Name = "TestPropertyGridControl";
			this.Size = new System.Drawing.Size( 140, 44 );
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Validation callback for the string editor: writes the string form of the entered value
		/// back into the text box.
		/// </summary>
		private void EditBox_Changed( object sender, ValidationArgs v )
		{
			string value = "";
			value = v.EnteredValue.ToString();
			this.m_textBox.Text = value;

		}
	}
}
