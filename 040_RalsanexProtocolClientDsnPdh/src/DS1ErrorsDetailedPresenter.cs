/*
 * Extends the condensed DS1 errors presenter so that each row also manages seconds, count and rate
 * values. Seconds and count use decimal formatting, and rate uses exponential formatting with the
 * receive mask. It depends on the base presenter having set both row presenter fields before the
 * view-connect hook runs.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;

using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class DS1ErrorsDetailedPresenter : DS1ErrorsCondensedPresenter
	{
		#region Constructors
		public DS1ErrorsDetailedPresenter(IDS1ErrorsView view, IDS1ErrorsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) :
			base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
		}
		#endregion

		#region Virtual Method Overrides
		protected sealed override void OnApplicationConnectView()
		{
			// default value translators
			ValueTranslatorDecimal decimalTranslator = new ValueTranslatorDecimal();
			// The same two translator instances are shared by both rows rather than created per
			// row.
			ValueTranslatorExponential exponentialTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

			m_framingBitErrorPresenter.EnableSecondsManagement(decimalTranslator);
			m_framingBitErrorPresenter.EnableCountManagement(decimalTranslator);
			m_framingBitErrorPresenter.EnableRateManagement(exponentialTranslator);

			m_crc6ErrorPresenter.EnableSecondsManagement(decimalTranslator);
			m_crc6ErrorPresenter.EnableCountManagement(decimalTranslator);
			m_crc6ErrorPresenter.EnableRateManagement(exponentialTranslator);
		}
		#endregion
	}
}
