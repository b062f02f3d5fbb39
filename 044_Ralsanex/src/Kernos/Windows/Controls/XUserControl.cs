using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
	/// <summary>
	/// Base panel that gives its navigable container manager the first chance at dialog keys such
	/// as arrows.
	/// </summary>
	public class XUserControl : System.Windows.Forms.UserControl
	{
		#region constructor

		public XUserControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			m_navigableContainerManager	= new NavigableContainerManager(this);
		}

		#endregion

		#region override

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Called by .NET framework
			if (m_navigableContainerManager.ProcessDialogKey(keyData))
			{
				return true;
			}
			else
			{
				return base.ProcessDialogKey (keyData);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();

					m_navigableContainerManager.Dispose();
					m_navigableContainerManager	= null;
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

		#region private members

		private NavigableContainerManager	m_navigableContainerManager;

		private System.ComponentModel.IContainer components;

		#endregion

	}
}
