/*
 * Sets up the on-screen keyboard input managers for the RFC 2544 subtest configuration page, and
 * requests and refreshes the page models behind its controls. SetVirtualKeyboard attaches a
 * manager from a VirtualKeyboardFactory to each editable throughput, back-to-back, frame loss and
 * latency field. Each manager takes its mask, bounds and label from the matching page model or its
 * expert-mode counterpart, and is wired to a Validate callback. Rate and threshold bounds depend
 * on the shared speed field and a rate or threshold unit, and SetAccuracyKeyboard picks the
 * accuracy field's mask and number type from those as well. RequestPageModels and
 * callUpdateOfPageModel both use the overview model's per-subtest status flags to decide which
 * subtests' models are requested and which controls are refreshed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Services.UI.Controls;
using Convert = System.Convert;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544
{
    public partial class Rfc2544ConfigSubtestPage : ProtocolPage
    {
        #region SetVirtualKeyboard

        /// <summary>
        /// Replaces the TextInputManager on every editable field of the four subtests. Each bound
        /// and label is read at the moment its manager is created, so a manager keeps the range it
        /// was built with until this method runs again. Rate maximums are taken in the current rate
        /// unit from m_scenarioUIElementsProvider. Most rate minimums are taken in Percent.
        /// </summary>
        private void SetVirtualKeyboard()
        {
            // One factory instance builds every manager in this method, and SetAccuracyKeyboard
            // creates its own.
            VirtualKeyboardFactory textInputManagerFactory = new VirtualKeyboardFactory();

            // throughput
            m_txtNoOfValidations.TextInputManager = textInputManagerFactory.CreateIntegerTextInputManager(
                MaskStrings.TwoDigitsMask, 
                Convert.ToInt32(m_rfc2544ThroughputPageModel.NumberOfValidations.Min), 
                Convert.ToInt32(m_rfc2544ThroughputPageModel.NumberOfValidations.Max),
                m_rfc2544ThroughputPageModel.NumberOfValidations.Label,
                ValidateThroughputNoOfValidations
            );

            // The throughput accuracy field is built separately because its mask, and whether it
            // takes integers or floats, depend on the rate unit and the port speed.
            SetAccuracyKeyboard();

            // The test time field uses an hours-minutes-seconds duration format, and TestTime's
            // Min and Max are passed through without any speed or unit conversion.
            m_timeEditorTestTime.TextInputManager = textInputManagerFactory.CreateDurationTextInputManager(
                DurationFormatType.DurationHms,   
                m_rfc2544ThroughputPageModel.TestTime.Min, 
                m_rfc2544ThroughputPageModel.TestTime.Max, 
                m_rfc2544ThroughputPageModel.TestTime.Label,
                ValidateThroughputEditorTestTime
            );

            // The remote rate field takes its bounds from MaximumRateFlow2 but its label from
            // MaximumRate, so it shows the same label as the local and plain rate fields.
            m_txtThroughputMaxRateRemote.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_rfc2544ThroughputPageModel.MaximumRateFlow2.GetMin(speed, SuiConversion.BandwidthRateUnit.Percent),
                m_rfc2544ThroughputPageModel.MaximumRateFlow2.GetMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_rfc2544ThroughputPageModel.MaximumRate.Label,
                ValidateThroughputMaxRateRemote
            );
            // The local and plain maximum rate fields share MaximumRate's range and label, and
            // differ only in the validator each one calls.
            m_txtThroughputMaxRateLocal.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_rfc2544ThroughputPageModel.MaximumRate.GetMin(speed, SuiConversion.BandwidthRateUnit.Percent),
                m_rfc2544ThroughputPageModel.MaximumRate.GetMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_rfc2544ThroughputPageModel.MaximumRate.Label,
                ValidateThroughputMaxRateLocal
            );
            m_txtThroughputMaxRate.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_rfc2544ThroughputPageModel.MaximumRate.GetMin(speed, SuiConversion.BandwidthRateUnit.Percent),
                m_rfc2544ThroughputPageModel.MaximumRate.GetMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_rfc2544ThroughputPageModel.MaximumRate.Label,
                ValidateThroughputMaxRate
            );

            // advanced settings
            m_throughputThresholdLocalSetting = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.GetValueMin(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.GetValueMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.Label,
                ValidateThroughputVerdictThreshold);
            // This manager is stored in m_throughputThresholdLocalSetting as well as attached to
            // the control, so the same instance can be reached through the field.
            m_txtThroughputVerdictThreshold.TextInputManager = m_throughputThresholdLocalSetting;

            // The remote threshold range comes from GlobalThresholdAverageFlow2, converted with
            // the current speed and rate unit, while its label is shared with the local threshold.
            m_throughputThresholdRemoteSetting = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal, 
                m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverageFlow2.GetValueMin(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverageFlow2.GetValueMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.Label,
                ValidateThroughputVerdictThresholdRemote
            );
            m_txtThroughputVerdictThresholdRemote.TextInputManager = m_throughputThresholdRemoteSetting;

            // Assigning to m_throughputThresholdLocalSetting again replaces the earlier reference.
            // From here on the field holds the manager on m_txtThroughputVerdictThresholdLocal,
            // not the one attached to m_txtThroughputVerdictThreshold.
            m_throughputThresholdLocalSetting = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal, 
                m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.GetValueMin(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.GetValueMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.Label,
                ValidateThroughputVerdictThresholdLocal
            );
            m_txtThroughputVerdictThresholdLocal.TextInputManager = m_throughputThresholdLocalSetting;

            // back to back

            m_trackbarMaxBurstDuration.TextInputManager = textInputManagerFactory.CreateIntegerTextInputManager(
                    "D0[#]",
                Convert.ToInt32(m_rfc2544BackToBackPageModel.MaxBurstDuration.Min),
                Convert.ToInt32(m_rfc2544BackToBackPageModel.MaxBurstDuration.Max),
                m_trackbarMaxBurstDuration.LabelText,  // Mantis 394063
                ValidateBackToBackMaxBurstDuration
            );

            // Back-to-back accuracy uses a two-digit integer mask. When AccuracyFrames' bounds are
            // floating values, Convert.ToInt32 rounds them to the nearest integer instead of
            // truncating, so 2.5 becomes 2 and 3.5 becomes 4.
            m_txtBackToBackAccuracy.TextInputManager = textInputManagerFactory.CreateIntegerTextInputManager(
                MaskStrings.TwoDigitsMask,
                Convert.ToInt32(m_rfc2544BackToBackPageModel.AccuracyFrames.Min),
                Convert.ToInt32(m_rfc2544BackToBackPageModel.AccuracyFrames.Max),
                m_rfc2544BackToBackPageModel.AccuracyFrames.Label,
                ValidateBackToBackAccuracy
            );

            // The number of trials gets a three-digit mask here, while the latency subtest's
            // trials field uses two digits.
            m_txtNumberOfTrials.TextInputManager = textInputManagerFactory.CreateIntegerTextInputManager(
                MaskStrings.ThreeDigitsMask,
                Convert.ToInt32(m_rfc2544BackToBackPageModel.NumberOfTrials.Min),
                Convert.ToInt32(m_rfc2544BackToBackPageModel.NumberOfTrials.Max),
                m_rfc2544BackToBackPageModel.NumberOfTrials.Label,
                ValidateBackToBackNumberOfTrials
            );
            // All three back-to-back threshold fields convert their range with m_thresholdUnit
            // rather than the current rate unit, and all of them take their label text from the
            // local threshold control.
            m_txtBackToBackVerdictThresholdRemote.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverageRemote.GetValueMin(speed, m_thresholdUnit),
                m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverageRemote.GetValueMax(speed, m_thresholdUnit),
                m_txtBackToBackVerdictThresholdLocal.LabelText,
                ValidateBackToBackVerdictThresholdRemote
            );

            m_txtBackToBackVerdictThresholdLocal.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage.GetValueMin(speed, m_thresholdUnit),
                m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage.GetValueMax(speed, m_thresholdUnit),
                m_txtBackToBackVerdictThresholdLocal.LabelText,
                ValidateBackToBackVerdictThresholdLocal
            );
            // The plain threshold field shares the local field's GlobalThresholdAverage range and
            // differs only in its validator.
            m_txtBackToBackVerdictThreshold.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage.GetValueMin(speed, m_thresholdUnit),
                m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage.GetValueMax(speed, m_thresholdUnit),
                m_txtBackToBackVerdictThresholdLocal.LabelText,
                ValidateBackToBackVerdictThreshold
            );

            // frame loss

            m_timeEditorFrameLossTestTime.TextInputManager = textInputManagerFactory.CreateDurationTextInputManager(
                DurationFormatType.DurationHms,
                m_rfc2544FrameLossPageModel.TestTime.Min,
                m_rfc2544FrameLossPageModel.TestTime.Max,
                m_rfc2544FrameLossPageModel.TestTime.Label,
                ValidateFrameLossTestTime
            );
            // Frame loss thresholds pass the model's Min and Max directly, with no speed or unit
            // conversion, unlike the threshold fields of the other subtests. All three take their
            // label from the plain threshold control.
            m_txtFrameLossVerdictThresholdRemote.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverageRemote.Min,
                m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverageRemote.Max,
                m_txtFrameLossVerdictThreshold.LabelText,
                ValidateFrameLossVerdictThresholdRemote
            );
            m_txtFrameLossVerdictThresholdLocal.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage.Min,
                m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage.Max,
                m_txtFrameLossVerdictThreshold.LabelText,
                ValidateFrameLossVerdictThresholdLocal
            );
            m_txtFrameLossVerdictThreshold.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage.Min,
                m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage.Max,
                m_txtFrameLossVerdictThreshold.LabelText,
                ValidateFrameLossVerdictThreshold
            );

            // Frame loss rate fields follow the same pattern as throughput: minimum in Percent,
            // maximum in the current rate unit.
            m_txtFrameLossMaxRate.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_rfc2544FrameLossPageModel.MaximumRate.GetMin(speed, SuiConversion.BandwidthRateUnit.Percent),
                m_rfc2544FrameLossPageModel.MaximumRate.GetMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_rfc2544FrameLossPageModel.MaximumRate.Label,
                ValidateFrameLossMaxRate
            );
            m_txtFrameLossMaxRateLocal.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_rfc2544FrameLossPageModel.MaximumRate.GetMin(speed, SuiConversion.BandwidthRateUnit.Percent),
                m_rfc2544FrameLossPageModel.MaximumRate.GetMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_rfc2544FrameLossPageModel.MaximumRate.Label,
                ValidateFrameLossMaxRateLocal
            );
            // Only the remote frame loss field reads its range from MaximumRateRemote, and it
            // reuses MaximumRate's label.
            m_txtFrameLossMaxRateRemote.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_rfc2544FrameLossPageModel.MaximumRateRemote.GetMin(speed, SuiConversion.BandwidthRateUnit.Percent),
                m_rfc2544FrameLossPageModel.MaximumRateRemote.GetMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_rfc2544FrameLossPageModel.MaximumRate.Label,
                ValidateFrameLossMaxRateRemote
            );

            // latency
            m_timeEditorLatencyTestTime.TextInputManager = textInputManagerFactory.CreateDurationTextInputManager(
                DurationFormatType.DurationHms,
                m_rfc2544LatencyPageModel.TestTime.Min,
                m_rfc2544LatencyPageModel.TestTime.Max,
                m_rfc2544LatencyPageModel.TestTime.Label,
                ValidateLatencyTestTime
            );

            // Latency trials use a two-digit mask, so the widest value that can be typed is
            // smaller than for back-to-back trials.
            m_txtLatencyNumberOfTrials.TextInputManager = textInputManagerFactory.CreateIntegerTextInputManager(
                MaskStrings.TwoDigitsMask,
                Convert.ToInt32(m_rfc2544LatencyPageModel.NumberOfTrials.Min),
                Convert.ToInt32(m_rfc2544LatencyPageModel.NumberOfTrials.Max),
                m_rfc2544LatencyPageModel.NumberOfTrials.Label,
                ValidateLatencyNumberOfTrials
            );
            // The latency threshold range is converted with its own m_latencyThresholdUnit,
            // separate from the back-to-back m_thresholdUnit.
            m_txtLatencyVerdictThreshold.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_expertModeRfc2544LatencyPageModel.GlobalThresholdAverage.GetValueMin(speed, m_latencyThresholdUnit),
                m_expertModeRfc2544LatencyPageModel.GlobalThresholdAverage.GetValueMax(speed, m_latencyThresholdUnit),
                m_txtLatencyVerdictThreshold.LabelText,
                ValidateLatencyVerdictThreshold
            );
            // The plain and local latency rate fields share MaximumRateGlobal's range and label.
            m_txtLatencyMaxRate.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_rfc2544LatencyPageModel.MaximumRateGlobal.GetMin(speed, SuiConversion.BandwidthRateUnit.Percent),
                m_rfc2544LatencyPageModel.MaximumRateGlobal.GetMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_rfc2544LatencyPageModel.MaximumRateGlobal.Label,
                ValidateLatencyMaxRate
            );
            m_txtLatencyMaxRateLocal.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_rfc2544LatencyPageModel.MaximumRateGlobal.GetMin(speed, SuiConversion.BandwidthRateUnit.Percent),
                m_rfc2544LatencyPageModel.MaximumRateGlobal.GetMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_rfc2544LatencyPageModel.MaximumRateGlobal.Label,
                ValidateLatencyMaxRateLocal
            );
            // The remote latency rate field reads its range from MaximumRateRemote but takes its
            // label from MaximumRateGlobal.
            m_txtLatencyMaxRateRemote.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                m_rfc2544LatencyPageModel.MaximumRateRemote.GetMin(speed, SuiConversion.BandwidthRateUnit.Percent),
                m_rfc2544LatencyPageModel.MaximumRateRemote.GetMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_rfc2544LatencyPageModel.MaximumRateGlobal.Label,
                ValidateLatencyMaxRateRemote
            );
        }

        /// <summary>
        /// Chooses the throughput accuracy mask in two steps, first by rate unit and then, for Mbps
        /// and Gbps, by port speed. It rebuilds the accuracy field's manager as an integer or float
        /// manager to match. For example, Mbps at Speed1Gbps gives ThreeDigitsMask with integer
        /// input, while Gbps at Speed1Gbps gives FloatMask3Decimal with float input.
        /// </summary>
        private void SetAccuracyKeyboard()
        {
            // These variable names do not match their values: accuracyFieldMask_3Decimals holds
            // the four-digit mask and accuracyFieldMask_2Decimals holds the three-digit mask. Both
            // are used only on the integer path.
            string accuracyFieldMask_3Decimals = MaskStrings.FourDigitsMask;
            string accuracyFieldMask_2Decimals = MaskStrings.ThreeDigitsMask;

            string eMask;
            // Only the Mbps cases for Speed1Gbps, Speed10Gbps and Speed10GbpsWan set this flag, so
            // every other combination builds a float manager.
            bool bUseInteger = false;
            switch (m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                // Percent and fps choose the one-decimal mask whatever the port speed is.
                case SuiConversion.BandwidthRateUnit.Percent:      //0.1
                case SuiConversion.BandwidthRateUnit.fps:
                    eMask = MaskStrings.FloatMask1Decimal;
                    break;
                case SuiConversion.BandwidthRateUnit.Mbps:
                    switch (speed)//EthernetPortSpeed
                    {
                        case SuiConversionEthernet.PortSpeed.Speed10Mbps:      //0.01
                            eMask = MaskStrings.FloatMask2Decimal;
                            break;
                        case SuiConversionEthernet.PortSpeed.Speed100Mbps:     //0.1
                            eMask = MaskStrings.FloatMask1Decimal;
                            break;
                        case SuiConversionEthernet.PortSpeed.Speed1Gbps:       //1
                            eMask = accuracyFieldMask_2Decimals;
                            bUseInteger = true;
                            break;
                        case SuiConversionEthernet.PortSpeed.Speed10Gbps:      //10
                        case SuiConversionEthernet.PortSpeed.Speed10GbpsWan:      //10
                            eMask = accuracyFieldMask_3Decimals;
                            bUseInteger = true;
                            break;
                        // Any Mbps speed not listed above falls back to the general FloatMask,
                        // with float input.
                        default:
                            eMask = MaskStrings.FloatMask;
                            break;
                    }
                    break;
                case SuiConversion.BandwidthRateUnit.Gbps:
                    switch (speed)//EthernetPortSpeed
                    {
                        case SuiConversionEthernet.PortSpeed.Speed10Gbps:      //0.01
                        case SuiConversionEthernet.PortSpeed.Speed10GbpsWan:      //0.01
                            eMask = MaskStrings.FloatMask2Decimal;
                            break;
                        case SuiConversionEthernet.PortSpeed.Speed1Gbps:       //0.001
                            eMask = MaskStrings.FloatMask3Decimal;
                            break;
                        // With Gbps, speeds other than the 1 and 10 Gbps variants also fall back
                        // to FloatMask.
                        default:
                            eMask = MaskStrings.FloatMask;
                            break;
                    }
                    break;
                // Any rate unit not handled above uses FloatMask and stays on the float path.
                default:
                    eMask = MaskStrings.FloatMask;
                    break;
            }



            //throughput
            VirtualKeyboardFactory textInputManagerFactory = new VirtualKeyboardFactory();
            // The integer path converts the model's bounds with Convert.ToInt64, which rounds
            // floating values to the nearest integer. For example, a maximum of 999.6 becomes
            // 1000.
            if (bUseInteger == true)
            {
                long nMin = Convert.ToInt64(m_rfc2544ThroughputPageModel.Accuracy.GetMin(speed, m_scenarioUIElementsProvider.CurrentRateUnit));
                long nMax = Convert.ToInt64(m_rfc2544ThroughputPageModel.Accuracy.GetMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit));
                // The old manager is detached before Text is cleared, so the clear happens with no
                // manager attached and the field starts out empty under the new manager.
                m_txtAccuracy.TextInputManager = null;
                m_txtAccuracy.Text = string.Empty;
                m_txtAccuracy.TextInputManager = textInputManagerFactory.CreateIntegerTextInputManager(
                    eMask,
                    nMin,
                    nMax,
                    m_rfc2544ThroughputPageModel.Accuracy.Label,
                    ValidateThroughputAccuracy
                );

            }

            else
            {
                // The float path does the same detach-then-clear step before attaching a float
                // manager built with the chosen mask.
                m_txtAccuracy.TextInputManager = null;
                m_txtAccuracy.Text = string.Empty;

                m_txtAccuracy.TextInputManager = textInputManagerFactory.CreateFloatTextInputManager(
                    eMask,
                    m_rfc2544ThroughputPageModel.Accuracy.GetMin(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                    m_rfc2544ThroughputPageModel.Accuracy.GetMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit),
                    m_rfc2544ThroughputPageModel.Accuracy.Label,
                    ValidateThroughputAccuracy
                );
            }
        }

        #endregion SetVirtualKeyboard

        #region
        /// <summary>
        /// To call a Request() to all the pageModels.
        /// </summary>
        private void RequestPageModels()
        {
            // portPageModel is for the server port (not for UI layout - see Mantis 341914)
            m_portPageModel.Request();
            // The overview model is requested first, because the status flags read just below come
            // from it.
            m_rfc2544OverviewPageModel.Request();

            // Each status flag is read through IValueModelElement<bool>. A subtest's base and
            // expert-mode models are both requested only when its flag is true, so disabled
            // subtests issue no requests.
            if (((IValueModelElement<bool>)(m_rfc2544OverviewPageModel.ThroughputStatusTyped)).Value)
            {
                m_rfc2544ThroughputPageModel.Request();
                m_expertModeRfc2544ThroughputPageModel.Request();
            }

            if (((IValueModelElement<bool>)(m_rfc2544OverviewPageModel.BackToBackStatusTyped)).Value)
            {
                m_rfc2544BackToBackPageModel.Request();
                m_expertModeRfc2544BackToBackPageModel.Request();
            }

            if (((IValueModelElement<bool>)(m_rfc2544OverviewPageModel.FrameLossStatusTyped)).Value)
            {
                m_rfc2544FrameLossPageModel.Request();
                m_expertModeRfc2544FrameLossPageModel.Request();
            }

            if (((IValueModelElement<bool>)(m_rfc2544OverviewPageModel.LatencyStatusTyped)).Value)
            {
                m_rfc2544LatencyPageModel.Request();
                m_expertModeRfc2544LatencyPageModel.Request();
            }
        }

        /// <summary>
        /// Refreshes the page's controls from the models. UpdatePortSpeed runs before any subtest's
        /// controls. Each subtest's base and expert-mode updates are gated by the same overview
        /// status flags that RequestPageModels uses.
        /// </summary>
        private void callUpdateOfPageModel()
        {
            UpdatePortSpeed();

            if (((IValueModelElement<bool>)(m_rfc2544OverviewPageModel.ThroughputStatusTyped)).Value)
            {
                UpdateRfcConfigThroughputControl();
                UpdateExpertModeRfc2544ThroughputControls();
            }

            if (((IValueModelElement<bool>)(m_rfc2544OverviewPageModel.BackToBackStatusTyped)).Value)
            {
                UpdateRfcConfigBackToBackControls();
                UpdateExpertModeRfc2544BackToBackControls();
            }

            if (((IValueModelElement<bool>)(m_rfc2544OverviewPageModel.FrameLossStatusTyped)).Value)
            {
                // Frame loss refresh pairs the base-control update with its expert-mode update,
                // like the other subtests.
                UpdateRfcConfigFraameLossControls();
                UpdateExpertModeRfc2544FrameLossControls();
            }

            if (((IValueModelElement<bool>)(m_rfc2544OverviewPageModel.LatencyStatusTyped)).Value)
            {
                UpdateRfcConfigLatencyControls();
                UpdateExpertModeRfc2544LatencyControls();
            }

            // These three updates run whatever the status flags say. When throughput is enabled,
            // UpdateExpertModeRfc2544ThroughputControls therefore runs twice, and when
            // back-to-back is enabled, UpdateExpertModeRfc2544BackToBackControls runs twice.
            UpdateRfc2544ThroughputControls();
            UpdateExpertModeRfc2544ThroughputControls();
            UpdateExpertModeRfc2544BackToBackControls();

            // SetRfcThroughputControlsOnlyOnce is called last, after every other update in this
            // method.
            SetRfcThroughputControlsOnlyOnce();
        }
        #endregion
    }
}
