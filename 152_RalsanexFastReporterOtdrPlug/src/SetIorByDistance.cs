using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Dialog that sets the group index (IOR) of the selected OTDR and bidirectional measurements from a known fiber
    /// length: the length to the span end is given in the application's distance unit, within the range that
    /// PlugServices.CalculateMinMaxIor found for the whole selection, and each trace takes the IOR that makes its span
    /// end stand there (a position scales with 1/IOR). OK applies it; out of range values are refused.
    /// </summary>
    internal class SetIorByDistance : BaseForm
    {
        private readonly TextBox txtDistance = new TextBox();

        public SetIorByDistance()
        {
            PlugServices.CalculateMinMaxIor();
            Kernos.Unit unit = ServiceRepository.ApplicationSetting.DistanceUnit;
            Text = "IOR by distance";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 84);
            var lblRange = new Label
            {
                Bounds = new Rectangle(12, 12, 276, 22),
                Text = string.Format(CultureInfo.CurrentCulture, "{0:F3} - {1:F3}", OtdrBaseFileProcessing.TransformValueByMeters(OtdrFileProcessing.MinimumIorDistance, unit), OtdrBaseFileProcessing.TransformValueByMeters(OtdrFileProcessing.MaximumIorDistance, unit))
            };
            txtDistance.SetBounds(12, 50, 110, 22);
            var btnOk = new Button { Text = "OK", Bounds = new Rectangle(132, 50, 75, 24) };
            var btnCancel = new Button { Text = "Cancel", Bounds = new Rectangle(213, 50, 75, 24), DialogResult = DialogResult.Cancel };
            btnOk.Click += BtnOk_Click;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblRange, txtDistance, btnOk, btnCancel });
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            double value;
            if (!double.TryParse(txtDistance.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
            {
                return;
            }

            double distance = OtdrBaseFileProcessing.TransformValueToMeters(value, ServiceRepository.ApplicationSetting.DistanceUnit);
            if (!(distance >= OtdrFileProcessing.MinimumIorDistance && distance <= OtdrFileProcessing.MaximumIorDistance))
            {
                return;
            }

            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                bool changed = false;
                if (measurement.MeasurementReaderObject is SinglePulseTrace singlePulseTrace && measurement.MeasurementType == "OTDR")
                {
                    changed = SetIor(singlePulseTrace, distance);
                }
                else if (measurement.MeasurementReaderObject is BidirectionalTrace bidirectionalTrace && measurement.MeasurementType == "BDR")
                {
                    SinglePulseTrace traceAB = (SinglePulseTrace)bidirectionalTrace.TraceAB;
                    double ior = traceAB.PhysicalFiberCharacteristics[0].Ior;
                    changed = SetIor(traceAB, distance);
                    if (changed)
                    {
                        // The B to A trace takes the same change of index as the A to B one.
                        SinglePulseTrace traceBA = (SinglePulseTrace)bidirectionalTrace.TraceBA;
                        traceBA.PhysicalFiberCharacteristics[0].Ior *= traceAB.PhysicalFiberCharacteristics[0].Ior / ior;
                        traceBA.RecalculatePositions();
                    }
                }

                if (changed)
                {
                    measurement.BuildMeasurementData();
                    measurement.TestFile.IsModified = true;
                }
            }

            DialogResult = DialogResult.OK;
        }

        // Sets the IOR (within the selection's IOR range) that puts the span end of the trace at distance (m).
        private static bool SetIor(SinglePulseTrace trace, double distance)
        {
            PhysicalEvent spanEnd = trace.EventTable.SpanEndEvent;
            if (spanEnd == null || trace.EventTable.SpanStartEvent == null || distance <= 0)
            {
                return false;
            }

            double currentDistance = trace.ConvertSampleIndexToPosition(spanEnd.CursorAIndex);
            double ior = trace.PhysicalFiberCharacteristics[0].Ior * currentDistance / distance;
            if (!double.IsNaN(OtdrFileProcessing.MinimumIor))
            {
                ior = Math.Max(OtdrFileProcessing.MinimumIor, ior);
            }

            if (!double.IsNaN(OtdrFileProcessing.MaximumIor))
            {
                ior = Math.Min(OtdrFileProcessing.MaximumIor, ior);
            }

            trace.PhysicalFiberCharacteristics[0].Ior = ior;
            trace.RecalculatePositions();
            return true;
        }
    }
}
