/*
 * Shared UI item that hosts a DatacomElectricalPerPortIndicator as its internal control and
 * forwards the voltage text and index to it through IDatacomElectricalPerPortStatusView. Applying
 * a configuration copies its VoltageIndicatorIndex to the control, which places the voltage label
 * at that index the next time non-empty text is set.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	public sealed class DatacomElectricalPerPortStatusIndicatorSharedUIItem:
		DatacomPerPortStatusIndicatorSharedUIItem<PerPortStatusSharedUIItemConfiguration>, IDatacomElectricalPerPortStatusView
	{
		#region Constructeur
		
		public DatacomElectricalPerPortStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
			: base(servicesProvider)
		{
			InternalControl = new DatacomElectricalPerPortIndicator();
		}
		
		#endregion
		
		#region Get et Set
		
		private IDatacomElectricalPerPortStatusView DatacomElectricalPerPortIndicatorView
		{
			// The as-cast yields null if InternalControl does not implement the interface; the
			// constructor assigns a control that does.
			get { return InternalControl as IDatacomElectricalPerPortStatusView; }
		}
		
		#endregion

		#region Méthode redéfinies de UserControlSharedUIItem<TConfiguration>
		
		protected override void OnDatacomPerPortStatusControlItemApplyConfiguration(PerPortStatusSharedUIItemConfiguration itemConfiguration)
		{
			DatacomElectricalPerPortIndicatorView.VoltageStatusIndicatorTextIndex = itemConfiguration.VoltageIndicatorIndex;
		}
		
		#endregion 

		#region Membres de IDatacomElectricalPerPortStatusView

		string IDatacomElectricalPerPortStatusView.VoltageStatusIndicatorText
		{
			set { DatacomElectricalPerPortIndicatorView.VoltageStatusIndicatorText = value; }
		}
		
		int IDatacomElectricalPerPortStatusView.VoltageStatusIndicatorTextIndex
		{
			set { DatacomElectricalPerPortIndicatorView.VoltageStatusIndicatorTextIndex = value; }
		}
		#endregion
	}
}
