using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Windows.Controls.Extensions;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.Pattern.Properties;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern {
    public partial class PerLanePatternUnframedConfigurationPageSmallFont :
        ApplicationPage, IPerLanePatternUnframedConfigurationPageView, IApplicationViewContent {

        #region methods

        private void setUnframedTwentyLanes() {
            m_plLabels1.SetBounds(4, 69, 318, 34);
            m_lblLanesLabel1.SetBounds(2, 1, 33, 34);
            m_lblTxPattern1.SetBounds(36, 1, 99, 33);
            m_lblInvert1.SetBounds(136, 1, 24, 33);
            m_lblRxPattern1.SetBounds(161, 1, 99, 33);
            m_lblInvert2.SetBounds(261, 1, 24, 33);
            m_lblSync1.SetBounds(286, 1, 33, 33);

            m_plLabels1.Visible = true;
            m_plLabels2.Visible = true;

            // make lane 0 visible
            m_PlpcLane0.Visible = true;
            m_PlpcLane0.SetBounds(6, 104, 316, 34);
            m_lblLane0.SetBounds(9, 3, 18, 27);
            m_cbTxPatternLane0.SetBounds(34, 5, 100, 23);
            m_cbRxPatternLane0.SetBounds(160, 5, 100, 23);
            m_ckbTxInvertLane0.SetBounds(137, 6, 20, 21);
            m_ckbRxInvertLane0.SetBounds(263, 7, 20, 20);
            m_lblSyncPassLane0.SetBounds(291, 6, 20, 20);

            // make lane 1 visible
            m_PlpcLane1.Visible = true;
            m_PlpcLane1.SetBounds(6, 139, 316, 34);
            m_lblLane1.SetBounds(9, 3, 18, 27);
            m_cbTxPatternLane1.SetBounds(34, 5, 100, 23);
            m_cbRxPatternLane1.SetBounds(160, 5, 100, 23);
            m_ckbTxInvertLane1.SetBounds(137, 6, 20, 21);
            m_ckbRxInvertLane1.SetBounds(263, 7, 20, 20);
            m_lblSyncPassLane1.SetBounds(291, 6, 20, 20);

            // make lane 2 visible
            m_PlpcLane2.Visible = true;
            m_PlpcLane2.SetBounds(6, 174, 316, 34);
            m_lblLane2.SetBounds(9, 3, 18, 27);
            m_cbTxPatternLane2.SetBounds(34, 5, 100, 23);
            m_cbRxPatternLane2.SetBounds(160, 5, 100, 23);
            m_ckbTxInvertLane2.SetBounds(137, 6, 20, 21);
            m_ckbRxInvertLane2.SetBounds(263, 7, 20, 20);
            m_lblSyncPassLane2.SetBounds(291, 6, 20, 20);

            // make lane 3 visible
            m_PlpcLane3.Visible = true;
            m_PlpcLane3.SetBounds(6, 209, 316, 34);
            m_lblLane3.SetBounds(9, 3, 18, 27);
            m_cbTxPatternLane3.SetBounds(34, 5, 100, 23);
            m_cbRxPatternLane3.SetBounds(160, 5, 100, 23);
            m_ckbTxInvertLane3.SetBounds(137, 6, 20, 21);
            m_ckbRxInvertLane3.SetBounds(263, 7, 20, 20);
            m_lblSyncPassLane3.SetBounds(291, 6, 20, 20);

            // make lane 4 visible
            m_PlpcLane4.Visible = true;
            m_PlpcLane4.SetBounds(6, 244, 316, 34);
            m_lblLane4.SetBounds(9, 3, 18, 27);
            m_cbTxPatternLane4.SetBounds(34, 5, 100, 23);
            m_cbRxPatternLane4.SetBounds(160, 5, 100, 23);
            m_ckbTxInvertLane4.SetBounds(137, 6, 20, 21);
            m_ckbRxInvertLane4.SetBounds(263, 7, 20, 20);
            m_lblSyncPassLane4.SetBounds(291, 6, 20, 20);

            // make lane 5 visible
            m_PlpcLane5.Visible = true;
            m_PlpcLane5.SetBounds(6, 279, 316, 34);
            m_lblLane5.SetBounds(9, 3, 18, 27);
            m_cbTxPatternLane5.SetBounds(34, 5, 100, 23);
            m_cbRxPatternLane5.SetBounds(160, 5, 100, 23);
            m_ckbTxInvertLane5.SetBounds(137, 6, 20, 21);
            m_ckbRxInvertLane5.SetBounds(263, 7, 20, 20);
            m_lblSyncPassLane5.SetBounds(291, 6, 20, 20);

            // make lane 6 visible
            m_PlpcLane6.Visible = true;
            m_PlpcLane6.SetBounds(6, 314, 316, 34);
            m_lblLane6.SetBounds(9, 3, 18, 27);
            m_cbTxPatternLane6.SetBounds(34, 5, 100, 23);
            m_cbRxPatternLane6.SetBounds(160, 5, 100, 23);
            m_ckbTxInvertLane6.SetBounds(137, 6, 20, 21);
            m_ckbRxInvertLane6.SetBounds(263, 7, 20, 20);
            m_lblSyncPassLane6.SetBounds(291, 6, 20, 20);

            // make lane 7 visible
            m_PlpcLane7.Visible = true;
            m_PlpcLane7.SetBounds(6, 349, 316, 34);
            m_lblLane7.SetBounds(9, 3, 18, 27);
            m_cbTxPatternLane7.SetBounds(34, 5, 100, 23);
            m_cbRxPatternLane7.SetBounds(160, 5, 100, 23);
            m_ckbTxInvertLane7.SetBounds(137, 6, 20, 21);
            m_ckbRxInvertLane7.SetBounds(263, 7, 20, 20);
            m_lblSyncPassLane7.SetBounds(291, 6, 20, 20);

            // make lane 8 visible
            m_PlpcLane8.Visible = true;
            m_PlpcLane8.SetBounds(6, 384, 316, 34);
            m_lblLane8.SetBounds(9, 3, 18, 27);
            m_cbTxPatternLane8.SetBounds(34, 5, 100, 23);
            m_cbRxPatternLane8.SetBounds(160, 5, 100, 23);
            m_ckbTxInvertLane8.SetBounds(137, 6, 20, 21);
            m_ckbRxInvertLane8.SetBounds(263, 7, 20, 20);
            m_lblSyncPassLane8.SetBounds(291, 6, 20, 20);

            // make lane 9 visible
            m_PlpcLane9.Visible = true;
            m_PlpcLane9.SetBounds(6, 419, 316, 34);
            m_lblLane9.SetBounds(9, 3, 18, 27);
            m_cbTxPatternLane9.SetBounds(34, 5, 100, 23);
            m_cbRxPatternLane9.SetBounds(160, 5, 100, 23);
            m_ckbTxInvertLane9.SetBounds(137, 6, 20, 21);
            m_ckbRxInvertLane9.SetBounds(263, 7, 20, 20);
            m_lblSyncPassLane9.SetBounds(291, 6, 20, 20);

            // make lane 10 visible
            m_PlpcLane10.Visible = true;
            m_PlpcLane10.SetBounds(325, 105, 322, 33);
            m_lblLane10.SetBounds(8, 3, 25, 27);
            m_cbTxPatternLane10.SetBounds(39, 5, 100, 23);
            m_cbRxPatternLane10.SetBounds(164, 5, 100, 23);
            m_ckbTxInvertLane10.SetBounds(142, 6, 20, 21);
            m_ckbRxInvertLane10.SetBounds(268, 7, 20, 20);
            m_lblSyncPassLane10.SetBounds(296, 6, 20, 20);

            // make lane 11 visible
            m_PlpcLane11.Visible = true;
            m_PlpcLane11.SetBounds(325, 140, 322, 33);
            m_lblLane11.SetBounds(8, 3, 25, 27);
            m_cbTxPatternLane11.SetBounds(39, 5, 100, 23);
            m_cbRxPatternLane11.SetBounds(164, 5, 100, 23);
            m_ckbTxInvertLane11.SetBounds(142, 6, 20, 21);
            m_ckbRxInvertLane11.SetBounds(268, 7, 20, 20);
            m_lblSyncPassLane11.SetBounds(296, 6, 20, 20);

            // make lane 12 visible
            m_PlpcLane12.Visible = true;
            m_PlpcLane12.SetBounds(325, 175, 322, 33);
            m_lblLane12.SetBounds(8, 3, 25, 27);
            m_cbTxPatternLane12.SetBounds(39, 5, 100, 23);
            m_cbRxPatternLane12.SetBounds(164, 5, 100, 23);
            m_ckbTxInvertLane12.SetBounds(142, 6, 20, 21);
            m_ckbRxInvertLane12.SetBounds(268, 7, 20, 20);
            m_lblSyncPassLane12.SetBounds(296, 6, 20, 20);

            // make lane 13 visible
            m_PlpcLane13.Visible = true;
            m_PlpcLane13.SetBounds(325, 210, 322, 33);
            m_lblLane13.SetBounds(8, 3, 25, 27);
            m_cbTxPatternLane13.SetBounds(39, 5, 100, 23);
            m_cbRxPatternLane13.SetBounds(164, 5, 100, 23);
            m_ckbTxInvertLane13.SetBounds(142, 6, 20, 21);
            m_ckbRxInvertLane13.SetBounds(268, 7, 20, 20);
            m_lblSyncPassLane13.SetBounds(296, 6, 20, 20);

            // make lane 14 visible
            m_PlpcLane14.Visible = true;
            m_PlpcLane14.SetBounds(325, 245, 322, 33);
            m_lblLane14.SetBounds(8, 3, 25, 27);
            m_cbTxPatternLane14.SetBounds(39, 5, 100, 23);
            m_cbRxPatternLane14.SetBounds(164, 5, 100, 23);
            m_ckbTxInvertLane14.SetBounds(142, 6, 20, 21);
            m_ckbRxInvertLane14.SetBounds(268, 7, 20, 20);
            m_lblSyncPassLane14.SetBounds(296, 6, 20, 20);

            // make lane 15 visible
            m_PlpcLane15.Visible = true;
            m_PlpcLane15.SetBounds(325, 280, 322, 33);
            m_lblLane15.SetBounds(8, 3, 25, 27);
            m_cbTxPatternLane15.SetBounds(39, 5, 100, 23);
            m_cbRxPatternLane15.SetBounds(164, 5, 100, 23);
            m_ckbTxInvertLane15.SetBounds(142, 6, 20, 21);
            m_ckbRxInvertLane15.SetBounds(268, 7, 20, 20);
            m_lblSyncPassLane15.SetBounds(296, 6, 20, 20);

            // make lane 16 visible
            m_PlpcLane16.Visible = true;
            m_PlpcLane16.SetBounds(325, 315, 322, 33);
            m_lblLane16.SetBounds(8, 3, 25, 27);
            m_cbTxPatternLane16.SetBounds(39, 5, 100, 23);
            m_cbRxPatternLane16.SetBounds(164, 5, 100, 23);
            m_ckbTxInvertLane16.SetBounds(142, 6, 20, 21);
            m_ckbRxInvertLane16.SetBounds(268, 7, 20, 20);
            m_lblSyncPassLane16.SetBounds(296, 6, 20, 20);

            // make lane 17 visible
            m_PlpcLane17.Visible = true;
            m_PlpcLane17.SetBounds(325, 350, 322, 33);
            m_lblLane17.SetBounds(8, 3, 25, 27);
            m_cbTxPatternLane17.SetBounds(39, 5, 100, 23);
            m_cbRxPatternLane17.SetBounds(164, 5, 100, 23);
            m_ckbTxInvertLane17.SetBounds(142, 6, 20, 21);
            m_ckbRxInvertLane17.SetBounds(268, 7, 20, 20);
            m_lblSyncPassLane17.SetBounds(296, 6, 20, 20);

            // make lane 18 visible
            m_PlpcLane18.Visible = true;
            m_PlpcLane18.SetBounds(325, 385, 322, 33);
            m_lblLane18.SetBounds(8, 3, 25, 27);
            m_cbTxPatternLane18.SetBounds(39, 5, 100, 23);
            m_cbRxPatternLane18.SetBounds(164, 5, 100, 23);
            m_ckbTxInvertLane18.SetBounds(142, 6, 20, 21);
            m_ckbRxInvertLane18.SetBounds(268, 7, 20, 20);
            m_lblSyncPassLane18.SetBounds(296, 6, 20, 20);

            // make lane 19 visible
            m_PlpcLane19.Visible = true;
            m_PlpcLane19.SetBounds(325, 420, 322, 33);
            m_lblLane19.SetBounds(8, 3, 25, 27);
            m_cbTxPatternLane19.SetBounds(39, 5, 100, 23);
            m_cbRxPatternLane19.SetBounds(164, 5, 100, 23);
            m_ckbTxInvertLane19.SetBounds(142, 6, 20, 21);
            m_ckbRxInvertLane19.SetBounds(268, 7, 20, 20);
            m_lblSyncPassLane19.SetBounds(296, 6, 20, 20);

            m_lblLanesLabel1.Text = LanguageResources.Lane;
            m_lblInvert1.Text = LanguageResources.InvAbbreviation;
            m_lblInvert2.Text = LanguageResources.InvAbbreviation;

        }

        public void SetUnframedLaneConfiguration(UnframedLaneConfiguration unframedLaneConfiguration) {
            switch (unframedLaneConfiguration) {
                case UnframedLaneConfiguration.FourLane:
                    // Respond to 4 lane unframed configuration change
                    setUnframedFourLanes();
                    break;
                case UnframedLaneConfiguration.Tenlane:
                    // Respond to 10 lane unframed configuration change
                    setUnframedTenLanes();
                    break;
                case UnframedLaneConfiguration.TwentyLane:
                    // Respond to 20 lane unframed configuration change
                    setUnframedTwentyLanes();
                    break;
                default:
                    Guard.Throw(new ArgumentException("Unknown configuration specified.", "unframedLaneConfiguration"));
                    break;
            }
        }

        #endregion

        #region dispose override

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
