/*
 * Shared UI item that hosts a DatacomGeneralStatusIndicator as its internal control and passes the
 * indicator icon to it through IDatacomGeneralStatusIndicatorView, leaving all other behaviour to
 * the base class.
 */
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Classe representant le shared ui du GeneralStatusIndicator DTS.
	/// </summary>
	public sealed class DatacomGeneralStatusIndicatorSharedUIItem :
		GeneralStatusIndicatorSharedUIItem<ToolStripSharedUIItemConfiguration>, IDatacomGeneralStatusIndicatorView
	{
		#region construction
		public DatacomGeneralStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
			: base(servicesProvider)
		{
			InternalControl = new DatacomGeneralStatusIndicator();
		}
		#endregion

		#region Membres de IDatacomGeneralStatusIndicatorView

		Image IDatacomGeneralStatusIndicatorView.DtsIndicatorIcon
		{
			set { DatacomGeneralStatusIndicatorView.DtsIndicatorIcon = value; }
		}

		#endregion

		#region Properties

		private IDatacomGeneralStatusIndicatorView DatacomGeneralStatusIndicatorView
		{
			get
			{
				// The as-cast yields null if InternalControl is replaced by a control without this
				// interface.
				return InternalControl as IDatacomGeneralStatusIndicatorView;
			}
		}
		#endregion
	}
}
