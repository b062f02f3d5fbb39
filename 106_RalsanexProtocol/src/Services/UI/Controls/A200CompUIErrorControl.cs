/*
 * Shows the alarm state of a model element as two LEDs: the left one (m_History) for its history
 * and the right one (m_Current) for its current state, red when present and green otherwise.
 * FillControl recolors them only when the element is editable or unapplicable; in any other
 * display state the LEDs keep their previous colors.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using System.Drawing;
using Ralsanex.Kernos.UI.Controls.Win;

namespace Ralsanex.Protocol.Services.UI.Controls
{
	public class A200CompUIErrorControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private XLed m_History;
		private XLed m_Current;

		public A200CompUIErrorControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reads the alarm states through a cast to IAlarmModelElement, so an element whose object
		/// does not also implement that interface throws InvalidCastException here.
		/// </summary>
		public void FillControl(IErrorModelElement errorContainer)
		{
			if(errorContainer.DisplayState == DisplayState.Editable || errorContainer.DisplayState == DisplayState.Unapplicable)
			{
				if(((IAlarmModelElement)errorContainer).Current == AlarmState.Present)
				{
					m_Current.LedColor = Color.Red;
				}
				else
				{
					m_Current.LedColor = Color.Green;
				}
				
				if(((IAlarmModelElement)errorContainer).History == AlarmState.Present)
				{
					m_History.LedColor = Color.Red;
				}
				else
				{
					m_History.LedColor = Color.Green;
				}
			}
		}

		/// <summary>
		/// Applies the same coloring rules as the other overload, without a cast.
		/// </summary>
		public void FillControl(IAlarmModelElement errorContainer)
		{
			if(errorContainer.DisplayState == DisplayState.Editable || errorContainer.DisplayState == DisplayState.Unapplicable)
			{
				if(errorContainer.Current == AlarmState.Present)
				{
					m_Current.LedColor = Color.Red;
				}
				else
				{
					m_Current.LedColor = Color.Green;
				}
				
				if(errorContainer.History == AlarmState.Present)
				{
					m_History.LedColor = Color.Red;
				}
				else
				{
					m_History.LedColor = Color.Green;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out two 20x20 LEDs at x=4 (history) and x=28 (current), which fit within the 53x30
		/// control.
		/// </summary>
		private void InitializeComponent()
		{
			m_History = new XLed();
			m_Current = new XLed();
			SuspendLayout();
			// 
			// m_History
			// 
			m_History.AvsRegistrationName = null;
			m_History.LedBorder = BorderStyle.Fixed3D;
			m_History.Location = new Point(4, 4);
			m_History.Name = "m_History";
			m_History.Size = new Size(20, 20);
			m_History.TabIndex = 2;
			m_History.TabStop = false;
			// 
			// m_Current
			// 
			m_Current.AvsRegistrationName = null;
			m_Current.LedBorder = BorderStyle.Fixed3D;
			m_Current.Location = new Point(28, 4);
			m_Current.Name = "m_Current";
			m_Current.Size = new Size(20, 20);
			m_Current.TabIndex = 3;
			m_Current.TabStop = false;
			// 
			// A200CompUIErrorControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(m_Current);
			Controls.Add(m_History);
			Name = "A200CompUIErrorControl";
			Size = new Size(53, 30);
			ResumeLayout(false);
		}
	}
}
