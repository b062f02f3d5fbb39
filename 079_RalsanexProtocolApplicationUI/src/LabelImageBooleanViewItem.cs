/*
 * Shows a boolean status on an XLabel by swapping its image between a true image and a false
 * image, and passes Enabled and Visible straight through to the label. Status is read back by
 * comparing the label's current image with the true image by reference, so the label itself holds
 * the state.
 */
using System;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Summary description for LabelImageBooleanViewItem.
	/// </summary>
	internal class LabelImageBooleanViewItem : IBooleanViewItem
	{
		public LabelImageBooleanViewItem(XLabel label, Image trueImage, Image falseImage)
		{
			// Only the label is required; the two images are not checked.
			Guard.ThrowIfParamNull(label, "label");
			m_label = label;
			m_trueImage = trueImage;
			m_falseImage = falseImage;
		}

		#region IBooleanViewItem Members

		public bool Enabled
		{
			get
			{
				return m_label.Enabled;
			}
			set
			{
				if (m_label.Enabled != value)
				{
					m_label.Enabled = value;
				}
			}
		}

		public bool Visible
		{
			get
			{
				return m_label.Visible;
			}
			set
			{
				m_label.Visible = value;
			}
		}

		public bool Status
		{
			get
			{
				// This is true only when the label shows the very same image object. If both
				// images are the same object, Status always reads true.
				return m_label.Image == m_trueImage;
			}
			set
			{
				if (value)
				{
					if (m_label.Image != m_trueImage)
					{
						m_label.Image = m_trueImage;
					}
				}
				else
				{
					if (m_label.Image != m_falseImage)
					{
						m_label.Image = m_falseImage;
					}
				}
			}
		}

		public void SetStatusText(string statusText)
		{
			if (m_statusChanged != null) { }
		}

		public event System.EventHandler StatusChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { m_statusChanged += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { m_statusChanged -= value; }
		}


		#endregion

		private readonly XLabel m_label;
		private readonly Image m_trueImage;
		private readonly Image m_falseImage;
		private System.EventHandler m_statusChanged;
	}
}
