/*
 * Adds number formatting to the condensed E1 error presenter. When the view connects, each of the
 * three rows gets decimal formatting for its seconds and count values and exponential formatting
 * for its rate. This step depends on the base class having already created the row presenters.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class E1ErrorsDetailedPresenter : E1ErrorsCondensedPresenter
	{	
		public E1ErrorsDetailedPresenter( IE1ErrorsView view, IE1ErrorsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory )
			: base( view, modelProvider, modelDistributionManager, viewItemPresenterFactory )
		{
		}
		
		protected sealed override void OnApplicationConnectView()
		{
			// One instance of each translator is shared by all three rows rather than created per
			// row.
			ValueTranslatorDecimal valueTranslatorDecimal = new ValueTranslatorDecimal();
			ValueTranslatorExponential valueTranslatorExponential = new ValueTranslatorExponential( MaskStrings.ExponentialFormatRx );
			
			m_fasErrorPresenter.EnableSecondsManagement( valueTranslatorDecimal );
			m_fasErrorPresenter.EnableCountManagement( valueTranslatorDecimal );
			m_fasErrorPresenter.EnableRateManagement( valueTranslatorExponential );
			
			m_crc4ErrorPresenter.EnableSecondsManagement( valueTranslatorDecimal );
			m_crc4ErrorPresenter.EnableCountManagement( valueTranslatorDecimal );
			m_crc4ErrorPresenter.EnableRateManagement( valueTranslatorExponential );
			
			m_eBitErrorPresenter.EnableSecondsManagement( valueTranslatorDecimal );
			m_eBitErrorPresenter.EnableCountManagement( valueTranslatorDecimal );
			m_eBitErrorPresenter.EnableRateManagement( valueTranslatorExponential );
		}
	}
}
