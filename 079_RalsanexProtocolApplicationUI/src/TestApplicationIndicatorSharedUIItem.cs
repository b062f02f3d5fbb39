/*
 * Tool-strip shared UI item that shows a test application's name and icon in one status label. The
 * constructor styles the label. Initialize adds it through the base AddItemToToolStrip,
 * uninitialize removes it from the main form status strip, applying a configuration sets its
 * alignment, and disposal releases it and clears the field. The name and icon setters write
 * straight to the label, so they depend on it not having been disposed yet.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Classe representant un shared ui pour afficher le nom de la Test Application sur la TU
	/// </summary>
	public sealed class TestApplicationIndicatorSharedUIItem : ToolStripSharedUIItem<ToolStripSharedUIItemConfiguration>, ITestApplicationIndicatorView, IApplicationViewContent
	{
		#region Membres

		private IndexedToolStripStatusLabel m_testApplicationContextLabel;
		private readonly ISharedUILayoutServicesProvider m_servicesProvider;
		private readonly IStatusStripService m_statusStripService;
		#endregion
		#region Construction et Destruction

		public TestApplicationIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
			: base(servicesProvider)
		{
			Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");

			m_servicesProvider = servicesProvider;
			// The status strip service is captured once here because uninitialize needs the main
			// form status strip to take the label off again.
			m_statusStripService = servicesProvider.StatusStripService;

			m_testApplicationContextLabel = new IndexedToolStripStatusLabel();
			m_testApplicationContextLabel.Margin = new Padding(5, 0, 0, 0);
			m_testApplicationContextLabel.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			m_testApplicationContextLabel.TextImageRelation = TextImageRelation.ImageBeforeText;
			m_testApplicationContextLabel.TextAlign = ContentAlignment.MiddleLeft;
			m_testApplicationContextLabel.ImageAlign = ContentAlignment.MiddleLeft;
			m_testApplicationContextLabel.BackColor = System.Drawing.SystemColors.Control;
			m_testApplicationContextLabel.AutoSize = true;
		}
		#endregion

		#region Redefinition des Methodes de SharedUIItem

		protected override void OnToolStripItemInitialize()
		{
			AddItemToToolStrip(m_testApplicationContextLabel);
		}

		protected override void OnToolStripItemUninitialize()
		{
			StatusStrip statusStrip = m_statusStripService.MainFormStatusStrip;
			statusStrip.Items.Remove(m_testApplicationContextLabel);
		}

		protected override void OnToolStripItemApplyConfiguration(ToolStripSharedUIItemConfiguration itemConfiguration)
		{
			// Only the alignment comes from the configuration; the label's other settings stay as
			// the constructor set them.
			m_testApplicationContextLabel.Alignment = itemConfiguration.Alignment;
		}

		protected override void OnToolStripItemDispose()
		{
			m_testApplicationContextLabel.Dispose();
			m_testApplicationContextLabel = null;
		}
		#endregion

		#region Membres de ITestApplicationIndicatorView

		string ITestApplicationIndicatorView.TestApplicationName
		{
			set { m_testApplicationContextLabel.Text = value; }
		}

		public Image TestApplicationIcon
		{
			set { m_testApplicationContextLabel.Image = value; }
		}
		#endregion
	}
}
