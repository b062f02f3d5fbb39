using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Presenter of the DS1 loop-up and loop-down result popups: shows the progress of the loop
    /// code being sent, in percent, and the state it has reached (sending, confirming, passed,
    /// failed), from the DS1 Tx loop code statistic.
    /// </summary>
    public class Ds1LoopDownProgressPresenter : DbModelApplicationViewPresenter
    {
        private readonly ValidListReferenceLoopcodeInjectionState m_states = new ValidListReferenceLoopcodeInjectionState();

        private IDs1LoopDownUpPageView View { get; set; }

        private IDs1LoopbackModelProvider ModelProvider { get; set; }

        public Ds1LoopDownProgressPresenter(IDs1LoopDownUpPageView view, IDs1LoopbackModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1LoopcodeStatisticTxID).To(OnLoopcodeStatisticHandler).At(DeliveryRate.Instant));
        }

        private void OnLoopcodeStatisticHandler(IModelID id, IDbObject data)
        {
            IDbDs1LoopcodeStatisticTx statistic = data as IDbDs1LoopcodeStatisticTx;

            if (null != statistic)
            {
                View.Progress.Text = String.Format("{0:0} %", statistic.LoopcodeCurrentStateProgressPercentage.Value);
                LoopcodeInjectionState state = statistic.LoopcodeInjectionCurrentState.Value;
                // Pending has no caption: the result stays empty until the code is sent.
                string result = String.Empty;
                foreach (var pair in m_states.ReferenceList)
                {
                    if (pair.Key == state)
                        result = pair.Value;
                }
                View.Result.Text = result;
            }
        }
    }
}
