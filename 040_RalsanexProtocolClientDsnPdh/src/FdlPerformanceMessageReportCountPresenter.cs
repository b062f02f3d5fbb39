/*
 * Fills four rows of a sixteen-column table with the boolean flags of a DS1 FDL statistic record.
 * The base presenter calls OnApplicationConnectModels, which subscribes
 * OnDs1FdlStatisticRxReceivedHandler to the model named by ModelProvider.Ds1FdlStatisticRxID. Each
 * delivered record is split into its T0, T0_1, T0_2 and T0_3 entries, and each entry goes through
 * ConfigurePrm into its own row and label. A cell shows "1" or "0" when the entry holds a value
 * and a dash otherwise.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh {
    public class FdlPerformanceMessageReportCountPresenter : DbModelApplicationViewPresenter {
        private IFdlPerformanceMessageReportCountView View { get; set; }
        private IFdlPerformanceMessageReportCountModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Placeholder text for every cell of a row whose entry has no value to show; both
        /// non-value branches of ConfigurePrm use it.
        /// </summary>
        private const string Dash = "--";

        public FdlPerformanceMessageReportCountPresenter(IFdlPerformanceMessageReportCountView view,
                                                                     IFdlPerformanceMessageReportCountModelProvider modelProvider,
                                                                     IModelDistributionManagerFactory modelDistributionManager,
                                                                     IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory) {
            // The base constructor has already received view before these checks run, because base
            // constructors execute before this body.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            View = view;
            ModelProvider = modelProvider;

        }

        /// <summary>
        /// Left empty: no item presenters are registered, because ConfigurePrm writes the view
        /// items directly.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter() {
        }

        protected sealed override void OnApplicationConnectModels() {
            // This is the only subscription the presenter makes, and it is delivered at
            // DeliveryRate.Instant.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1FdlStatisticRxID).At(DeliveryRate.Instant).To(OnDs1FdlStatisticRxReceivedHandler));
        }

        /// <summary>
        /// Has no body, so this class takes no action of its own when models are disconnected.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels() {
        }

        #region FdlPerformanceMessageReportCount Model Reception

        private void OnDs1FdlStatisticRxReceivedHandler(IModelID id, IDbObject data) {
            // The as cast gives null for any other IDbObject type, so such data is ignored and the
            // rows keep their previous text.
            IDbDs1FdlStatisticRx packet = data as IDbDs1FdlStatisticRx;
            if (packet != null) {
                // Each Ds1Prm key must be paired with the row and label of the same name; swapping
                // a pair shows one entry's flags under another's label.
                ConfigurePrm(packet.Prms[Ds1Prm.T0], View.T0RowViewItem, View.T0LabelViewItem);
                ConfigurePrm(packet.Prms[Ds1Prm.T0_1], View.T01RowViewItem, View.T01LabelViewItem);
                ConfigurePrm(packet.Prms[Ds1Prm.T0_2], View.T02RowViewItem, View.T02LabelViewItem);
                ConfigurePrm(packet.Prms[Ds1Prm.T0_3], View.T03RowViewItem, View.T03LabelViewItem);
            }
        }

        /// <summary>
        /// Writes cells 0 to 15 by index, so the row must hold at least sixteen cells. The column
        /// order is fixed as G3, Lv, G4, U1, U2, G5, Sl, G6, Fe, Se, Lb, G1, R and G2, followed by
        /// the two derived flags.
        /// </summary>
        private void ConfigurePrm(IDbData<IPrmContainer> prmContainer, ITableRowViewItem viewItem, ITextViewItem label) {
            // Both Readonly and Editable take this branch, so a packet flagged with a
            // missing value still fills every cell from prmContainer.Value.
            if (prmContainer.State == DataState.Readonly || prmContainer.State == DataState.Editable) {
                label.Enabled = true;
                viewItem[0].Text = TranslatePrmValueToString(prmContainer.Value.G3);
                viewItem[1].Text = TranslatePrmValueToString(prmContainer.Value.Lv);
                viewItem[2].Text = TranslatePrmValueToString(prmContainer.Value.G4);
                viewItem[3].Text = TranslatePrmValueToString(prmContainer.Value.U1);
                viewItem[4].Text = TranslatePrmValueToString(prmContainer.Value.U2);
                viewItem[5].Text = TranslatePrmValueToString(prmContainer.Value.G5);
                viewItem[6].Text = TranslatePrmValueToString(prmContainer.Value.Sl);
                viewItem[7].Text = TranslatePrmValueToString(prmContainer.Value.G6);
                viewItem[8].Text = TranslatePrmValueToString(prmContainer.Value.Fe);
                viewItem[9].Text = TranslatePrmValueToString(prmContainer.Value.Se);
                viewItem[10].Text = TranslatePrmValueToString(prmContainer.Value.Lb);
                viewItem[11].Text = TranslatePrmValueToString(prmContainer.Value.G1);
                viewItem[12].Text = TranslatePrmValueToString(prmContainer.Value.R);
                viewItem[13].Text = TranslatePrmValueToString(prmContainer.Value.G2);
                // The last two cells are not read from stored fields. DsnPdhUtil computes them
                // from the whole value, and the results are formatted like the other flags.
                viewItem[14].Text = TranslatePrmValueToString(DsnPdhUtil.GetPrmNm(prmContainer.Value));
                viewItem[15].Text = TranslatePrmValueToString(DsnPdhUtil.GetPrmNl(prmContainer.Value));
            }
            else if (prmContainer.State == DataState.Unavailable) {
                label.Enabled = true;
                viewItem[0].Text = Dash;
                viewItem[1].Text = Dash;
                viewItem[2].Text = Dash;
                viewItem[3].Text = Dash;
                viewItem[4].Text = Dash;
                viewItem[5].Text = Dash;
                viewItem[6].Text = Dash;
                viewItem[7].Text = Dash;
                viewItem[8].Text = Dash;
                viewItem[9].Text = Dash;
                viewItem[10].Text = Dash;
                viewItem[11].Text = Dash;
                viewItem[12].Text = Dash;
                viewItem[13].Text = Dash;
                viewItem[14].Text = Dash;
                viewItem[15].Text = Dash;
            }
            else {
                label.Enabled = false;
                viewItem[0].Text = Dash;
                viewItem[1].Text = Dash;
                viewItem[2].Text = Dash;
                viewItem[3].Text = Dash;
                viewItem[4].Text = Dash;
                viewItem[5].Text = Dash;
                viewItem[6].Text = Dash;
                viewItem[7].Text = Dash;
                viewItem[8].Text = Dash;
                viewItem[9].Text = Dash;
                viewItem[10].Text = Dash;
                viewItem[11].Text = Dash;
                viewItem[12].Text = Dash;
                viewItem[13].Text = Dash;
                viewItem[14].Text = Dash;
                viewItem[15].Text = Dash;
            }
        }

        /// <summary>
        /// Maps true to "1" and false to "0". For example, an entry whose G3 is true shows "1" in
        /// cell 0.
        /// </summary>
        private string TranslatePrmValueToString(Boolean prmValue) {
            if (prmValue) {
                return ("1");
            }
            else {
                return ("0");
            }
        }
        #endregion
    }
}
