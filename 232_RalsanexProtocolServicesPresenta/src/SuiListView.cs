using System.Windows.Forms;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	/// <summary>
	/// List view of the SUI pages; unless AllowColumnChange is set, the user cannot resize its columns.
	/// </summary>
	public class SuiListView : ListView
	{
		private bool m_allowColumnChange = true;

		public bool AllowColumnChange
		{
			get { return m_allowColumnChange; }
			set { m_allowColumnChange = value; }
		}

		protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
		{
			if (!m_allowColumnChange)
			{
				e.Cancel = true;
				e.NewWidth = Columns[e.ColumnIndex].Width;
			}
			base.OnColumnWidthChanging(e);
		}
	}
}
