/*
 * Builds a one-row report table of polarization mode dispersion results for one measurement, with
 * columns for fiber id, test time, first and second order delay and coefficient, Gaussian
 * compliance, statistics use and two threshold verdicts. The constructor reads the digit counts
 * once from the measure, and those counts set both the column metadata and the fixed-point formats
 * of the filled values. BuildPmdStatisticsTableStructure must define every column before the fill
 * runs, because the fill looks columns up by name and reads thresholds back from the delay and
 * coefficient columns. Values come partly from the measurement's summary fields and partly from
 * the stored measure object.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.GenericSignalProcessing;
using System;
using System.Data;
using System.Globalization;

namespace Ralsanex.FastReporter.PMDPlug
    {
    /// <summary>
    /// Holds one measure and its digit settings, and turns a matching measurement into a single-row
    /// result table each time BuildPmdStatisticsTableStructure is called.
    /// </summary>
    internal sealed class PmdStatisticsTable
        {
            /// <summary>
            /// Source of the statistics flag, the Gaussian compliance factor and the second order
            /// coefficient value; the other cells come from the measurement passed to the build
            /// call.
            /// </summary>
            private readonly PmdMeasure pmdMeasure;

            /// <summary>
            /// Digit counts per quantity, used both as column metadata and inside the "F{n}" format
            /// strings when cells are filled.
            /// </summary>
            private readonly PmdSignificantNumber pmdsignificantDigit;

            public PmdStatisticsTable( PmdMeasure measure )
                {
                // The digit settings are taken from the argument rather than the field, so this
                // line does not depend on the assignment below.
                this.pmdsignificantDigit = this.GetSignificantNumber( measure );
                this.pmdMeasure = measure;
                } // constructor


            /// <summary>
            /// Returns a new table named "pmdStatistics" that holds exactly one data row.
            /// </summary>
            public ResultDataTable BuildPmdStatisticsTableStructure( IMeasurement pmdMeasurements )
                {
                var localPmdStatisticsTable = new ResultDataTable( "pmdStatistics" );

                // Columns must exist before the fill step, which creates its row from this schema
                // and later reads thresholds back from the delay and coefficient columns.
                this.BuildPmdStatisticsTableColumns( pmdMeasurements, localPmdStatisticsTable );

                this.FillPmdStatisticsTable( localPmdStatisticsTable, pmdMeasurements );

                return localPmdStatisticsTable;
                } // BuildPmdStatisticsTableStructure


            /// <summary>
            /// Adds the ten columns in their display order. The two verdict columns come last and
            /// carry no unit, digits or thresholds.
            /// </summary>
            private void BuildPmdStatisticsTableColumns( IMeasurement pmdMeasurements, ResultDataTable pmdStatisticsData )
                {
                this.BuildPmdStatisticsFiberIdColumn( pmdStatisticsData );

                this.BuildPmdStatisticsTestDateTimeColumn( pmdStatisticsData );

                // When the measurement has no thresholds at all, the delay column gets an empty
                // collection, and the verdict later falls back through CheckThreshold.
                var delayThreshold = new ThresholdItemCollection();
                // The check is only for an empty collection. When thresholds exist, the lookups by
                // the delay and coefficient keys run without a further check.
                if ( pmdMeasurements.MeasurementThresholds.Count > 0 )
                    {
                    delayThreshold.Add( pmdMeasurements.MeasurementThresholds[ Properties.Resource.pmd ] );
                    }

                this.BuildPmdStatisticsPmdDelayColumn( pmdStatisticsData, delayThreshold );

                var coefficientThreshold = new ThresholdItemCollection();
                if ( pmdMeasurements.MeasurementThresholds.Count > 0 )
                    {
                    coefficientThreshold.Add( pmdMeasurements.MeasurementThresholds[ Properties.Resource.pmdCoefficient ] );
                    }

                this.BuildPmdStatisticsPmdCoefficientColumn( pmdStatisticsData, coefficientThreshold );

                this.BuildPmdStatisticsPmdDelay2NdOrderColumn( pmdStatisticsData );

                this.BuildPmdStatisticsPmdCoefficient2NdOrderColumn( pmdStatisticsData );

                this.BuildPmdStatisticsGaussianComplianceColumn( pmdStatisticsData );

                this.BuildPmdStatisticsUsedForStatColumn( pmdStatisticsData );

                this.BuildPmdStatisticsIsPmdDelayFailColumn( pmdStatisticsData );

                this.BuildPmdStatisticsIsPmdCoeffFailColumn( pmdStatisticsData );
                } // BuildPmdStatisticsTableColumns


            /// <summary>
            /// Integer column with zero digits that receives the coefficient verdict in
            /// FillPmdStatisticsTable.
            /// </summary>
            private void BuildPmdStatisticsIsPmdCoeffFailColumn( ResultDataTable pmdStatisticsData )
                {
                pmdStatisticsData.Columns.Add( this.BuildPmdStatisticsTableColumn( "VerdictPMDCoeffFail", typeof( int ), 0, "", null ) );
                } // BuildPmdStatisticsIsPmdCoeffFailColumn


            private void BuildPmdStatisticsIsPmdDelayFailColumn( ResultDataTable pmdStatisticsData )
                {
                pmdStatisticsData.Columns.Add( this.BuildPmdStatisticsTableColumn( "VerdictPMDDelayFail", typeof( int ), 0, "", null ) );
                } // BuildPmdStatisticsIsPmdDelayFailColumn


            private void BuildPmdStatisticsUsedForStatColumn( ResultDataTable pmdStatisticsData )
                {
                pmdStatisticsData.Columns.Add( this.BuildPmdStatisticsTableColumn( Properties.Resource.UsedForStatColumn, typeof( String ), 0, "", null ) );
                } // BuildPmdStatisticsUsedForStatColumn


            private void BuildPmdStatisticsGaussianComplianceColumn( ResultDataTable pmdStatisticsData )
                {
                // Text column whose digit count matches the "F" format used in
                // FillPmdStatisticsGaussianComplianceColumn.
                pmdStatisticsData.Columns.Add( this.BuildPmdStatisticsTableColumn( Properties.Resource.GaussianComplianceColumn, typeof( String ), (ushort)pmdsignificantDigit.GaussianCompliance, "", null ) );
                } // BuildPmdStatisticsGaussianComplianceColumn


            private void BuildPmdStatisticsPmdCoefficient2NdOrderColumn( ResultDataTable pmdStatisticsData )
                {
                pmdStatisticsData.Columns.Add( this.BuildPmdStatisticsTableColumn( Properties.Resource.pmdCoefficient2ndOrderColumn, typeof( String ), (ushort)pmdsignificantDigit.SecondOrderCoefficient, "ps/nm*km", null ) );
                } // BuildPmdStatisticsPmdCoefficient2NdOrderColumn



            private void BuildPmdStatisticsPmdDelay2NdOrderColumn( ResultDataTable pmdStatisticsData )
                {
                pmdStatisticsData.Columns.Add( this.BuildPmdStatisticsTableColumn( Properties.Resource.pmdDelay2ndOrderColumn, typeof( String ), (ushort)pmdsignificantDigit.PmdSecondOrder, "ps/nm", null ) );
                } // BuildPmdStatisticsPmdDelay2NdOrderColumn


            /// <summary>
            /// Only this column and the delay column carry thresholds, and only these two get a
            /// verdict column.
            /// </summary>
            private void BuildPmdStatisticsPmdCoefficientColumn( ResultDataTable pmdStatisticsData, ThresholdItemCollection pmdCoefficientThreshold )
                {
                pmdStatisticsData.Columns.Add( this.BuildPmdStatisticsTableColumn( Properties.Resource.pmdCoefficientColumn, typeof( String ), (ushort)pmdsignificantDigit.Coefficient, "ps/km^1/2", pmdCoefficientThreshold ) );
                } // BuildPmdStatisticsPmdCoefficientColumn


            private void BuildPmdStatisticsPmdDelayColumn( ResultDataTable pmdStatisticsData, ThresholdItemCollection pmdDelayThreshold )
                {
                pmdStatisticsData.Columns.Add( this.BuildPmdStatisticsTableColumn( Properties.Resource.pmdDelayColumn, typeof( String ), (ushort)pmdsignificantDigit.Pmd, "ps", pmdDelayThreshold ) );
                } // BuildPmdStatisticsPmdDelayColumn


            private void BuildPmdStatisticsTestDateTimeColumn( ResultDataTable pmdStatisticsData )
                {
                pmdStatisticsData.Columns.Add( this.BuildPmdStatisticsTableColumn( CdPmd.CdPmdFileProcessing.ResourceManager.GetString( "TestDateTime" ), typeof( String ), 0, "", null ) );
                } // BuildPmdStatisticsTestDateTimeColumn


            private void BuildPmdStatisticsFiberIdColumn( ResultDataTable pmdStatisticsData )
                {
                pmdStatisticsData.Columns.Add( this.BuildPmdStatisticsTableColumn( Common.Properties.Resources.FiberId, typeof( String ), 0, "", null ) );
                } // BuildPmdStatisticsFiberIdColumn


            /// <summary>
            /// Wraps every column in a ResultDataColumn, so unit, digit count and thresholds travel
            /// with the column. Passing null means the column has no thresholds.
            /// </summary>
            private ResultDataColumn BuildPmdStatisticsTableColumn( string columnName, Type dataType, ushort significantDigit, string unit, ThresholdItemCollection thresholdItems )
                {
                return new ResultDataColumn( columnName, dataType, significantDigit, unit, thresholdItems );
                } // BuildPmdStatisticsTableColumn


            /// <summary>
            /// Fills the new row in column order, then adds it to the table. A measurement missing
            /// any of the summary fields read here stops the fill before the row is added.
            /// </summary>
            private void FillPmdStatisticsTable( ResultDataTable pmdStatisticsData, IMeasurement pmdMeasurements )
                {
                var pmdStatisticsDataRow = pmdStatisticsData.NewRow();

                FillPmdStatisticsFiberIdColumn( pmdMeasurements, pmdStatisticsDataRow );

                FillPmdStatisticsTestDateTimeColumn( pmdMeasurements, pmdStatisticsDataRow );

                this.FillPmdStatisticsPmdDelayColumn( pmdMeasurements, pmdStatisticsDataRow );

                // The cast is needed to reach ThresholdItems, because the delay threshold lives on
                // the column built earlier rather than on the measurement.
                var pmdDelayColumn = (ResultDataColumn)pmdStatisticsData.Columns[ Properties.Resource.pmdDelayColumn ];

                // Both verdicts read the summary Results group fetched here. The delay cell itself
                // is filled from the same group, but from its Value.
                var resultsGroup = pmdMeasurements.MeasurementData[ Properties.Resource.Summary ].GroupsList[ Properties.Resource.Results ];

                double pmdValue;
                // When the display text is not a number, the verdict is reported as not
                // available.
                bool pmdParsed = Double.TryParse(resultsGroup.Fields["PMD value"].DisplayValue, out pmdValue);

                // The verdict parses the display text, which may differ from the number shown in
                // the column. For example, a Value of 0.1234 shows as "0.12" with two digits,
                // while the display text is parsed as it stands.
                double coeffValue;
                bool coeffParsed = Double.TryParse(resultsGroup.Fields["PMD coefficient"].DisplayValue, out coeffValue);

                // A parse failure gives Unknown without consulting the threshold.
                pmdStatisticsDataRow["VerdictPMDDelayFail"] = pmdParsed ? this.CheckThreshold(pmdDelayColumn.ThresholdItems[Properties.Resource.pmd] , pmdValue) : Verdict.Unknown;

                FillPmdStatisticsPmdCoefficientColumn( pmdMeasurements, pmdStatisticsDataRow );

                // The coefficient verdict uses its own column's threshold collection, keyed by the
                // coefficient resource.
                var pmdCoefficientColumn = (ResultDataColumn)pmdStatisticsData.Columns[ Properties.Resource.pmdCoefficientColumn ];
                pmdStatisticsDataRow["VerdictPMDCoeffFail"] = coeffParsed ? this.CheckThreshold(pmdCoefficientColumn.ThresholdItems[Properties.Resource.pmdCoefficient], coeffValue) : Verdict.Unknown;

                FillPmdStatisticsPmdDelay2NdOrderColumn( pmdMeasurements, pmdStatisticsDataRow );

                this.FillPmdStatisticsPmdCoefficient2NdOrderColumn( pmdMeasurements, pmdStatisticsDataRow );

                this.FillPmdStatisticsGaussianComplianceColumn( pmdStatisticsDataRow );

                this.FillPmdStatisticsUseForStatistics( pmdStatisticsDataRow );

                // The row only joins the table here, after every cell is set.
                pmdStatisticsData.Rows.Add( pmdStatisticsDataRow );
                } // FillPmdStatisticsTable


            /// <summary>
            /// Writes the localized Yes or No text, depending on the measure's statistics flag.
            /// </summary>
            private void FillPmdStatisticsUseForStatistics( DataRow pmdStatisticsDataRow )
                {
                if ( this.pmdMeasure.UseForStatistics )
                    {
                    pmdStatisticsDataRow[ Properties.Resource.UsedForStatColumn ] = Properties.Resource.Yes;
                    }
                else
                    {
                    pmdStatisticsDataRow[ Properties.Resource.UsedForStatColumn ] = Properties.Resource.No;
                    }
                } // FillPmdStatisticsUseForStatistics


            /// <summary>
            /// The compliance factor counts as missing when it is NaN, or when its
            /// invariant-culture text is exactly "-999.999". In either case the cell gets NaN
            /// instead of formatted text.
            /// </summary>
            private void FillPmdStatisticsGaussianComplianceColumn( DataRow pmdStatisticsDataRow )
                {
                // Calls CalculatePmdGaussianCompliance up to three times. Each call returns the
                // same interface property read from the same measure.
                if ( !Double.IsNaN( this.CalculatePmdGaussianCompliance( this.pmdMeasure ) ) && ( this.CalculatePmdGaussianCompliance( this.pmdMeasure ).ToString( CultureInfo.InvariantCulture ) != "-999.999" ) )
                    {
                    pmdStatisticsDataRow[ Properties.Resource.GaussianComplianceColumn ] = this.CalculatePmdGaussianCompliance( this.pmdMeasure ).ToString( $"F{pmdsignificantDigit.GaussianCompliance}" );
                    }
                else
                    {
                    // NaN is also what CalculatePmdGaussianCompliance returns when the measure
                    // does not implement the compliance interface.
                    pmdStatisticsDataRow[ Properties.Resource.GaussianComplianceColumn ] = Double.NaN;
                    }
                } // FillPmdStatisticsGaussianComplianceColumn


            /// <summary>
            /// The fiber type is read from the measurement's reader object, while the coefficient
            /// comes from the stored measure. The cast throws InvalidCastException if the reader
            /// object is not a PmdMeasure.
            /// </summary>
            private void FillPmdStatisticsPmdCoefficient2NdOrderColumn( IMeasurement pmdMeasurements, DataRow pmdStatisticsDataRow )
                {
                if ( ( (PmdMeasure)pmdMeasurements.MeasurementReaderObject ).FiberCouplingType == FiberCouplingType.SpunFiber )
                    {
                    pmdStatisticsDataRow[ Properties.Resource.pmdCoefficient2ndOrderColumn ] = Double.NaN;
                    }
                else
                    {
                    // Scales the value by one million before formatting. For example, 2.5e-8
                    // becomes 0.025 and shows as "0.025" with three digits.
                    pmdStatisticsDataRow[ Properties.Resource.pmdCoefficient2ndOrderColumn ] = ( this.pmdMeasure.SecondOrderCoefficient.Value * Math.Pow( 10, 6 ) ).ToString( $"F{pmdsignificantDigit.SecondOrderCoefficient}" );
                    }
                } // FillPmdStatisticsPmdCoefficient2NdOrderColumn


            /// <summary>
            /// Copies the summary display text as it stands. The digit count of this column is not
            /// applied here.
            /// </summary>
            private static void FillPmdStatisticsPmdDelay2NdOrderColumn( IMeasurement pmdMeasurements, DataRow pmdStatisticsDataRow )
                {
                pmdStatisticsDataRow[ Properties.Resource.pmdDelay2ndOrderColumn ] = pmdMeasurements.MeasurementData[ Properties.Resource.Summary ].GroupsList[ Properties.Resource.Results ].Fields[ "PMD value, 2nd order" ].DisplayValue;
                } // FillPmdStatisticsPmdDelay2NdOrderColumn


            /// <summary>
            /// The cell takes the same display text that FillPmdStatisticsTable parses for the
            /// coefficient verdict.
            /// </summary>
            private static void FillPmdStatisticsPmdCoefficientColumn( IMeasurement pmdMeasurements, DataRow pmdStatisticsDataRow )
                {
                pmdStatisticsDataRow[ Properties.Resource.pmdCoefficientColumn ] = pmdMeasurements.MeasurementData[ Properties.Resource.Summary ].GroupsList[ Properties.Resource.Results ].Fields[ "PMD coefficient" ].DisplayValue;
                } // FillPmdStatisticsPmdCoefficientColumn


            private void FillPmdStatisticsPmdDelayColumn( IMeasurement pmdMeasurements, DataRow pmdStatisticsDataRow )
                {
                string pmdDelayValue;

                // Reads the raw Value rather than the display text, so the digit setting decides
                // the shown precision.
                var pmdDelay = Convert.ToDouble(pmdMeasurements.MeasurementData[ Properties.Resource.Summary ].GroupsList[ Properties.Resource.Results ].Fields[ "PMD value" ].Value);

                // Uses the current culture, so the decimal separator follows the running thread.
                // For example, 0.5678 with two digits gives "0.57".
                pmdDelayValue = pmdDelay.ToString( $"F{pmdsignificantDigit.Pmd}" );

                pmdStatisticsDataRow[ Properties.Resource.pmdDelayColumn ] = pmdDelayValue;
                } // FillPmdStatisticsPmdDelayColumn


            private static void FillPmdStatisticsTestDateTimeColumn( IMeasurement pmdMeasurements, DataRow pmdStatisticsDataRow )
                {
                pmdStatisticsDataRow[ Common.Properties.Resources.TestDateTime ] = pmdMeasurements.MeasurementWindowInfo.TestDateTime.DisplayValue;
                } // FillPmdStatisticsTestDateTimeColumn


            /// <summary>
            /// Takes the first identifier field of the Identification group as the fiber id,
            /// unformatted.
            /// </summary>
            private static void FillPmdStatisticsFiberIdColumn( IMeasurement pmdMeasurements, DataRow pmdStatisticsDataRow )
                {
                pmdStatisticsDataRow[ Common.Properties.Resources.FiberId ] = pmdMeasurements.MeasurementData[ Common.Properties.Resources.Identification ].GroupsList[ Common.Properties.Resources.Identifiers ].Fields[ "Identifiers1" ].Value;
                } // FillPmdStatisticsFiberIdColumn


            private PmdSignificantNumber GetSignificantNumber( PmdMeasure measure )
                {
                return PmdSignificantNumber.GetSignificantNumber( measure );
                } // GetSignificantNumber


            /// <summary>
            /// Returns NaN when the measure does not implement the compliance interface, which the
            /// fill step treats as missing.
            /// </summary>
            private double CalculatePmdGaussianCompliance( PmdMeasure measure )
                {
                if ( measure is IPmdGaussianCompliance igc )
                    {
                    return igc.GaussianCompliaceFactor;
                    }
                else
                    {
                    return Double.NaN;
                    }
                } // CalculatePmdGaussianCompliance

            private Verdict CheckThreshold(ThresholdItem thresholdItem, double value)
                {
                // A null threshold item yields Unknown. Otherwise the verdict comes entirely from
                // the item's GetVerdict.
                return thresholdItem?.GetVerdict(value) ?? Verdict.Unknown;

                } // CheckThreshold
            } // PmdStatisticsTable
    } // Ralsanex.FastReporter.PMDPlug
