/*
 * Adds a voltage label to the per-port indicator that is shown only while it holds text. The label
 * is built once in the constructor. The text setter adds it to the base content at the stored
 * index, or removes it when the text is null or empty, so the index has to be set before the text
 * that should appear at that position. Disposal releases the label once.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{

	/// <summary>
	/// Classe qui représente un indicateur spécifique au DTS pour chaque port. Celui-ci doit représenter le voltage.
	/// Date de création: 16/03/2010
	/// </summary> 
	public sealed class DatacomElectricalPerPortIndicator:
		DatacomPerPortIndicator, IDatacomElectricalPerPortStatusView
	{
		#region membres internes

		private bool m_isDisposed;
		private XLabel m_voltageStatusIndicatorLabel;
		private int m_voltageStatusIndicatorLabelIndex;

		#endregion

		#region construction

		public DatacomElectricalPerPortIndicator()
		{
		    m_voltageStatusIndicatorLabel = new XLabel();
		    m_voltageStatusIndicatorLabel.AutoSize = true;
		    m_voltageStatusIndicatorLabel.TextAlign = ContentAlignment.BottomCenter;
		    m_voltageStatusIndicatorLabel.BackColor = Color.Transparent;
            m_voltageStatusIndicatorLabel.Size = new Size(0, 16);
		    m_voltageStatusIndicatorLabel.Margin = new Padding(5, 0, 0, 0);
		}

		#endregion
		#region membres de IDatacomElectricalPerPortStatusView

		string IDatacomElectricalPerPortStatusView.VoltageStatusIndicatorText
		{
			set
			{
			    m_voltageStatusIndicatorLabel.Text = value;
			    // Text is assigned before the add or remove, and AddContent is called on every
			    // non-empty update, not only the first.
			    if (string.IsNullOrEmpty(value))
			        RemoveContent(m_voltageStatusIndicatorLabel);
			    else
					AddContent(m_voltageStatusIndicatorLabel, m_voltageStatusIndicatorLabelIndex);
			}
		}

		int IDatacomElectricalPerPortStatusView.VoltageStatusIndicatorTextIndex
		{
			set
			{
				m_voltageStatusIndicatorLabelIndex = value;
			}
		}
		#endregion
		#region Methodes redéfinies de DatacomPerPortIndicator

		protected override void OnDatacomPerPortIndicatorDispose()
		{
			// The flag turns later calls into no-ops, since the label field is null after the
			// first call.
			if (!m_isDisposed)
			{
				m_voltageStatusIndicatorLabel.Dispose();
				m_voltageStatusIndicatorLabel = null;
				
				m_isDisposed = true;
			}
		}
		#endregion
	}
}
