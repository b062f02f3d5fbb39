/*
 * When the application connects the view, the detailed presenter gives each of the four TCM error
 * presenters (IEC, OEI, violation and TCM-REI) seconds, count and rate management; construction is
 * passed unchanged to the condensed base presenter.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class HopTcmErrorsDetailedPresenter : HopTcmErrorsCondensedPresenter
    {
        #region CREATION
        public HopTcmErrorsDetailedPresenter( IHopTcmErrorsView view, IHopTcmErrorsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory )
			:
			base( view, modelProvider, modelDistributionManager, viewItemPresenterFactory )
		{
		}
		#endregion

        /// <summary>
        /// Sealed, so subclasses of this presenter cannot replace this wiring; the four error
        /// presenters it configures are inherited from the base class.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
		{
			// One decimal translator instance serves all eight seconds and count calls below.
			ValueTranslatorDecimal numAccountant								= new ValueTranslatorDecimal();
			// One exponential translator, built with the exponential input mask, serves all four
			// rate calls.
			ValueTranslatorExponential expSorcerer							= new ValueTranslatorExponential( Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.ExponentialFormatRx );

			//	IEC
			m_hoTcmIecErrorPresenter.EnableSecondsManagement			( numAccountant );
			m_hoTcmIecErrorPresenter.EnableCountManagement				( numAccountant );
            m_hoTcmIecErrorPresenter.EnableRateManagement				( expSorcerer );
			
			//	OEI
			m_hoTcmOeiErrorPresenter.EnableSecondsManagement			( numAccountant );
			m_hoTcmOeiErrorPresenter.EnableCountManagement				( numAccountant );
            m_hoTcmOeiErrorPresenter.EnableRateManagement				( expSorcerer );
			
			//	Violation
			m_hoTcmViolErrorPresenter.EnableSecondsManagement			( numAccountant );
			m_hoTcmViolErrorPresenter.EnableCountManagement				( numAccountant );
            m_hoTcmViolErrorPresenter.EnableRateManagement				( expSorcerer );

			//	TCM-REI
			m_hoTcmReiErrorPresenter.EnableSecondsManagement			( numAccountant );
			m_hoTcmReiErrorPresenter.EnableCountManagement				( numAccountant );
            m_hoTcmReiErrorPresenter.EnableRateManagement				( expSorcerer );
		}
    }
}
